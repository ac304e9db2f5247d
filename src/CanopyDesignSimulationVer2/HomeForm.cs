/*
 * A Windows Forms screen that reads its input controls, runs the stand, thinning, year-passage,
 * hemispherical-photo and light jobs on pool threads, and reloads the plan list when each one
 * ends. Each button handler hands a job method to RunJob, which awaits it, shows any error except
 * cancellation in a message box, and then refreshes the list. A job method reads the control
 * values it needs on the UI thread and then calls Start, which stores a new cancellation source in
 * tokenSource so the Cancel button can reach it. Jobs that create a plan run inside MakePlan,
 * which removes the partly built folder and its plan-name entry if any step throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CanopyDesignSimulationVer2
{
    partial class HomeForm : Form
    {
        /// <summary>
        /// Captured in the constructor on the UI thread and passed to the worker classes, because
        /// code inside Task.Run cannot get the form's context from SynchronizationContext.Current.
        /// </summary>
        SynchronizationContext context;//各処理が画面を更新するときに使う
        /// <summary>
        /// Replaced by each Start call, so Cancel only signals the job started most recently.
        /// </summary>
        CancellationTokenSource tokenSource;//実行中の処理のキャンセル

        public HomeForm()
        {
            InitializeComponent();
            // Read after InitializeComponent, because creating the first control installs the
            // Windows Forms context on this thread.
            context = SynchronizationContext.Current;
            // Takes column 0 of every database row, and Distinct keeps each region once, so many
            // rows with one region add one item.
            comboBoxRegion.Items.AddRange(DataBaseSelecter.LoadDatabase().Select(row => row[0]).Distinct().ToArray());
            foreach (ComboBox comboBox in new ComboBox[] { comboBoxRegion, comboBoxTreeSpecies, comboBoxElevTop, comboBoxHeightMethod, comboBoxThinningType, comboBoxColumnPattern, comboBoxViewType })
            {
                // Gives every combo box a selection before any job reads its Text or
                // SelectedIndex; a combo box with no items throws here.
                comboBox.SelectedIndex = 0;
            }
            LoadPlanList();
        }

        //計画一覧（識別番号と名称）
        void LoadPlanList()
        {
            // Clearing first stops the reload after each job from listing plans twice.
            listViewPlan.Items.Clear();
            FileLoad fileLoad = new FileLoad();
            foreach (List<string> row in fileLoad.Loadplan_namecsv())
            {
                // Shows column 0 as the identification number and column 2 as the name; column 1
                // is not displayed.
                listViewPlan.Items.Add(new ListViewItem(new string[] { row[0], row[2] }));
            }
        }

        //選んだ計画の識別番号と名称
        string[] SelectedPlan()
        {
            // Thrown on the UI thread before Start is called, so no job begins; RunJob or the 3D
            // handler shows the message.
            if (listViewPlan.SelectedItems.Count == 0)
            {
                throw new InvalidOperationException("計画を選択してください");
            }
            return new string[] { listViewPlan.SelectedItems[0].Text, listViewPlan.SelectedItems[0].SubItems[1].Text };
        }

        //処理を画面のスレッドの外で始める
        Task Start(Action<CancellationTokenSource> job)
        {
            // Stored in both the field and a local, so the running job keeps its own source even
            // when a later Start replaces the field.
            CancellationTokenSource source = tokenSource = new CancellationTokenSource();
            toolStripProgressBar.Value = 0;
            // Exceptions from the job, cancellation included, come out of this task when RunJob
            // awaits it.
            return Task.Run(() => job(source));
        }

        //新しい計画を作る　途中で止まったら作りかけの計画を消す
        void MakePlan(PlanNamesFolderControler folder, Action make)
        {
            try
            {
                make();
            }
            catch
            {
                // Also runs on cancellation, so a cancelled plan leaves no folder or plan-name
                // entry behind; the bare throw keeps the original exception for RunJob.
                folder.RemoveFolder();
                folder.Removeplannamescsv();
                throw;
            }
        }

        //地盤高の最大仰角と立木位置図
        void MakeFileMaxinclineAndPoint(FileSave fileSave, Tree tree)
        {
            fileSave.MakeFile_maxinclinecsv(tree);
            tree.MakeFilePointPng();
        }

        //新規林分作成
        internal Task MakeStand()
        {
            // Every control value is copied here on the UI thread, because the lambda below runs
            // on a pool thread and must not touch controls.
            string planName = textBoxPlanName.Text;
            string prefecture = comboBoxRegion.Text;
            int treeSpecies = comboBoxTreeSpecies.SelectedIndex;
            int standAge = (int)numericUpDownStandAge.Value;
            double siteIndex = (double)numericUpDownSiteIndex.Value;
            string howToMake = comboBoxElevTop.Text;
            string elevTopFile = textBoxElevTopFile.Text;
            int azimuth = (int)numericUpDownAzimuth.Value;
            double longitude = (double)numericUpDownLongitude.Value;
            double latitude = (double)numericUpDownLatitude.Value;
            decimal plantingDensity = numericUpDownPlantingDensity.Value;
            decimal standDensity = numericUpDownStandDensity.Value;
            // Index 0 takes the mean-height route; any other index derives heights from the site
            // index in the database selection.
            bool byMeanHeight = comboBoxHeightMethod.SelectedIndex == 0;
            decimal meanHeight = numericUpDownMeanHeight.Value;
            decimal heightStd = numericUpDownHeightStd.Value;
            decimal meanDiameter = numericUpDownMeanDiameter.Value;
            decimal diameterStd = numericUpDownDiameterStd.Value;
            return Start(source =>
            {
                PlanNamesFolderControler folder = new PlanNamesFolderControler("0000", planName);
                MakePlan(folder, () =>
                {
                    DataBaseSelecter dbselecter = new DataBaseSelecter(prefecture, treeSpecies, standAge, siteIndex);
                    ElevTop elevtop = new ElevTop(howToMake, elevTopFile, azimuth, longitude, latitude);
                    // The terrain object is built before the tree, because CalcZ needs it once
                    // positions, heights and diameters are set.
                    elevtop.MakeFile(folder.identificationNumber);
                    Tree tree = new Tree(folder.identificationNumber);
                    tree.CalcXY_MakeStand(plantingDensity, standDensity);
                    if (byMeanHeight)
                    {
                        tree.CalcHeightByDummyHeight_MakeStand(meanHeight, heightStd, 2);
                    }
                    else
                    {
                        tree.CalcHeightBySiteIndex_MakeStand(heightStd, 2, dbselecter);
                    }
                    tree.CalcBreastHighDiameter_MakeStand(meanDiameter, diameterStd, 2);
                    tree.CalcZ(elevtop);
                    CanopyTopographyEstimation ctestimation = new CanopyTopographyEstimation(tree, dbselecter);
                    // d is reassigned after the canopy estimation is constructed and before
                    // CalcVolume runs on this tree.
                    tree.d = new ReCalcBreastHighDiameter(tree).Ranking();
                    tree.CalcVolume(dbselecter);
                    LeafDistribution leafDistribution = new LeafDistribution(tree, ctestimation, dbselecter, context, source, folder.identificationNumber);
                    FileSave fileSave = new FileSave();
                    fileSave.MakeFile_plancsv_MakeStand(tree, elevtop, dbselecter, ctestimation, leafDistribution);
                    MakeFileMaxinclineAndPoint(fileSave, tree);
                    // The plan-name entry is added last, so it only appears once every file step
                    // has succeeded.
                    folder.Addplannamescsv(dbselecter);
                });
            });
        }

        //間伐
        internal Task MakeThinning()
        {
            // Read before Start, so a missing selection fails at once on the UI thread.
            string[] plan = SelectedPlan();
            string thinningType = comboBoxThinningType.Text;
            float thinningRate = (float)numericUpDownThinningRate.Value;
            string columnPattern = comboBoxColumnPattern.Text;
            return Start(source =>
            {
                PlanNamesFolderControler folder = new PlanNamesFolderControler(plan[0], plan[1]);
                MakePlan(folder, () =>
                {
                    Thinning thinning = new Thinning(folder);
                    thinning.thinning(thinningType, thinningRate, columnPattern);
                    Tree tree = new Tree(folder.identificationNumber, folder.identificationNumberParent, thinning);
                    // The parent plan's database settings are loaded with 0 passed years.
                    DataBaseSelecter dbselecter = new DataBaseSelecter(folder.identificationNumberParent, 0);
                    ElevTop elevtop = new ElevTop(folder.identificationNumberParent);
                    elevtop.MakeFile(folder.identificationNumber);
                    CanopyTopographyEstimation ctestimation = new CanopyTopographyEstimation(tree, dbselecter);
                    LeafDistribution leafDistribution = new LeafDistribution(tree, ctestimation, dbselecter, 0, context, source);
                    FileSave fileSave = new FileSave();
                    fileSave.MakeFile_plancsv_Thinning(tree, elevtop, dbselecter, ctestimation, leafDistribution, thinning);
                    MakeFileMaxinclineAndPoint(fileSave, tree);
                    // Records the thinning type and the cross-section ratio, written as text,
                    // beside the database settings.
                    folder.AddplannamesCSV(thinningType, thinning.CrossSectionRatio().ToString(), dbselecter);
                });
            });
        }

        //経年変化
        internal Task MakeYearPass()
        {
            string[] plan = SelectedPlan();
            int passedYear = (int)numericUpDownPassedYear.Value;
            return Start(source =>
            {
                PlanNamesFolderControler folder = new PlanNamesFolderControler(plan[0], plan[1]);
                MakePlan(folder, () =>
                {
                    // The passed years go into the database selection as well as into the diameter
                    // growth below.
                    DataBaseSelecter dbselecter = new DataBaseSelecter(folder.identificationNumberParent, passedYear);
                    Tree tree = new Tree(folder, dbselecter);
                    ElevTop elevtop = new ElevTop(folder.identificationNumberParent);
                    elevtop.MakeFile(folder.identificationNumber);
                    CanopyTopographyEstimation ctestimation = new CanopyTopographyEstimation(tree, dbselecter);
                    LeafDistribution leafDistribution = new LeafDistribution(tree, ctestimation, dbselecter, 0, context, source);
                    // Diameters are grown after the leaf distribution is built, and the volume is
                    // computed afterwards from this tree.
                    tree.CalcBreastHighDiameter(leafDistribution, dbselecter, passedYear);
                    tree.CalcVolume(dbselecter);
                    FileSave fileSave = new FileSave();
                    fileSave.MakeFile_plancsv_YearPass(tree, elevtop, dbselecter, ctestimation, leafDistribution);
                    MakeFileMaxinclineAndPoint(fileSave, tree);
                    folder.Addplannamescsv(dbselecter);
                });
            });
        }

        //撮影方法がシステマティックなら169点、マニュアルなら20高さ
        int ViewCount(string viewType)
        {
            // Exact string match: only "システマティック" gives 169; any other text gives 20.
            return viewType == "システマティック" ? 169 : 20;
        }

        //半球写真
        internal Task CalcHemiphoto()
        {
            string name = SelectedPlan()[0];
            string viewType = comboBoxViewType.Text;
            int viewHeight = (int)numericUpDownViewHeight.Value;
            // Formats with two integer digits and four decimals, for example 5.5 becomes
            // "05.5000".
            string manuX = numericUpDownManuX.Value.ToString("00.0000");
            string manuY = numericUpDownManuY.Value.ToString("00.0000");
            // Maximum is set on the UI thread before Start resets Value to 0.
            toolStripProgressBar.Maximum = ViewCount(viewType);
            // The job only constructs HemiphotoCalc, so its work and progress updates happen
            // inside that constructor on the pool thread.
            return Start(source => new HemiphotoCalc(viewType, viewHeight, name, manuX, manuY, toolStripProgressBar, context, source));
        }

        //光環境（GLI・ISF）
        internal Task CalcLight()
        {
            string name = SelectedPlan()[0];
            decimal sunAzimuth = numericUpDownSunAzimuth.Value;
            string viewType = comboBoxViewType.Text;
            // Manual mode removes the character at index 2 of each formatted coordinate and joins
            // the two: X 5.5 gives "05.5000" then "055000", Y 12.25 gives "122500", so the key is
            // "055000122500".
            string selectHeight = viewType == "システマティック"
                ? ((int)numericUpDownViewHeight.Value).ToString()
                : numericUpDownManuX.Value.ToString("00.0000").Remove(2, 1) + numericUpDownManuY.Value.ToString("00.0000").Remove(2, 1);
            toolStripProgressBar.Maximum = ViewCount(viewType);
            return Start(source => new GLICalc(sunAzimuth, viewType, name, selectHeight, toolStripProgressBar, context, source));
        }

        //3D表示（3D描画の代わりの簡易表示）
        internal Import3DS Show3D()
        {
            // Runs on the UI thread without Start, so it has no progress bar reset and cannot be
            // cancelled.
            Import3DS import3DS = new Import3DS();
            import3DS.Init(SelectedPlan()[0]);
            // Show opens the viewer without blocking, so the form stays usable while it is open.
            new Viewer3D(import3DS.SubObjectArray, import3DS.LightIntensity).Show();
            return import3DS;
        }

        //処理の終了後に計画一覧を更新する
        async void RunJob(Func<Task> job)
        {
            try
            {
                // The job is called inside the try, so a SelectedPlan failure thrown before the
                // task exists is caught too.
                await job();
            }
            catch (OperationCanceledException)
            {
                //キャンセルの通知は各処理が出す
            }
            catch (Exception ex)
            {
                // Runs on the UI thread, because the await resumes on the captured context.
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after success, cancellation or error alike, so a cleaned-up plan also
            // disappears from the list.
            LoadPlanList();
        }

        private void buttonMakeStand_Click(object sender, EventArgs e)
        {
            RunJob(MakeStand);
        }

        private void buttonThinning_Click(object sender, EventArgs e)
        {
            RunJob(MakeThinning);
        }

        private void buttonYearPass_Click(object sender, EventArgs e)
        {
            RunJob(MakeYearPass);
        }

        private void buttonHemiphoto_Click(object sender, EventArgs e)
        {
            RunJob(CalcHemiphoto);
        }

        private void buttonLight_Click(object sender, EventArgs e)
        {
            RunJob(CalcLight);
        }

        private void button3D_Click(object sender, EventArgs e)
        {
            try
            {
                Show3D();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void buttonCancel_Click(object sender, EventArgs e)
        {
            // tokenSource is null until the first job starts, so Cancel does nothing before then.
            tokenSource?.Cancel();
        }

        //立木密度は植栽密度を超えない
        private void numericUpDownPlantingDensity_ValueChanged(object sender, EventArgs e)
        {
            // Lowering Maximum below the current stand density pulls its Value down to the new
            // Maximum, which keeps stand density no higher than planting density.
            numericUpDownStandDensity.Maximum = numericUpDownPlantingDensity.Value;
        }
    }
}
