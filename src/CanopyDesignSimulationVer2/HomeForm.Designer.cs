namespace CanopyDesignSimulationVer2
{
    partial class HomeForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewPlan = new System.Windows.Forms.ListView();
            this.columnHeaderNumber = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tabControlJob = new System.Windows.Forms.TabControl();
            this.tabPageMakeStand = new System.Windows.Forms.TabPage();
            this.tabPageThinning = new System.Windows.Forms.TabPage();
            this.tabPageYearPass = new System.Windows.Forms.TabPage();
            this.tabPageLight = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPlanName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxRegion = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxTreeSpecies = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownStandAge = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownSiteIndex = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxElevTop = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxElevTopFile = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownAzimuth = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownLongitude = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownLatitude = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDownPlantingDensity = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDownStandDensity = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxHeightMethod = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownMeanHeight = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.numericUpDownHeightStd = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.numericUpDownMeanDiameter = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.numericUpDownDiameterStd = new System.Windows.Forms.NumericUpDown();
            this.buttonMakeStand = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.comboBoxThinningType = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.numericUpDownThinningRate = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBoxColumnPattern = new System.Windows.Forms.ComboBox();
            this.buttonThinning = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.numericUpDownPassedYear = new System.Windows.Forms.NumericUpDown();
            this.buttonYearPass = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBoxViewType = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.numericUpDownViewHeight = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.numericUpDownManuX = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.numericUpDownManuY = new System.Windows.Forms.NumericUpDown();
            this.buttonHemiphoto = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.numericUpDownSunAzimuth = new System.Windows.Forms.NumericUpDown();
            this.buttonLight = new System.Windows.Forms.Button();
            this.button3D = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tabControlJob.SuspendLayout();
            this.tabPageMakeStand.SuspendLayout();
            this.tabPageThinning.SuspendLayout();
            this.tabPageYearPass.SuspendLayout();
            this.tabPageLight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStandAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSiteIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAzimuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLongitude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLatitude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPlantingDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStandDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeanHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightStd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeanDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDiameterStd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThinningRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPassedYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownViewHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownManuX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownManuY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSunAzimuth)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewPlan
            // 
            this.listViewPlan.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNumber,
            this.columnHeaderName});
            this.listViewPlan.FullRowSelect = true;
            this.listViewPlan.HideSelection = false;
            this.listViewPlan.Location = new System.Drawing.Point(12, 12);
            this.listViewPlan.MultiSelect = false;
            this.listViewPlan.Name = "listViewPlan";
            this.listViewPlan.Size = new System.Drawing.Size(240, 426);
            this.listViewPlan.TabIndex = 0;
            this.listViewPlan.UseCompatibleStateImageBehavior = false;
            this.listViewPlan.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderNumber
            // 
            this.columnHeaderNumber.Text = "識別番号";
            this.columnHeaderNumber.Width = 80;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "名称";
            this.columnHeaderName.Width = 220;
            // 
            // tabControlJob
            // 
            this.tabControlJob.Controls.Add(this.tabPageMakeStand);
            this.tabControlJob.Controls.Add(this.tabPageThinning);
            this.tabControlJob.Controls.Add(this.tabPageYearPass);
            this.tabControlJob.Controls.Add(this.tabPageLight);
            this.tabControlJob.Location = new System.Drawing.Point(264, 12);
            this.tabControlJob.Name = "tabControlJob";
            this.tabControlJob.SelectedIndex = 0;
            this.tabControlJob.Size = new System.Drawing.Size(530, 390);
            this.tabControlJob.TabIndex = 1;
            // 
            // tabPageLight
            // 
            this.tabPageLight.Controls.Add(this.label22);
            this.tabPageLight.Controls.Add(this.comboBoxViewType);
            this.tabPageLight.Controls.Add(this.label23);
            this.tabPageLight.Controls.Add(this.numericUpDownViewHeight);
            this.tabPageLight.Controls.Add(this.label24);
            this.tabPageLight.Controls.Add(this.numericUpDownManuX);
            this.tabPageLight.Controls.Add(this.label25);
            this.tabPageLight.Controls.Add(this.numericUpDownManuY);
            this.tabPageLight.Controls.Add(this.buttonHemiphoto);
            this.tabPageLight.Controls.Add(this.label26);
            this.tabPageLight.Controls.Add(this.numericUpDownSunAzimuth);
            this.tabPageLight.Controls.Add(this.buttonLight);
            this.tabPageLight.Controls.Add(this.button3D);
            this.tabPageLight.Location = new System.Drawing.Point(4, 22);
            this.tabPageLight.Name = "tabPageLight";
            this.tabPageLight.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLight.Size = new System.Drawing.Size(522, 364);
            this.tabPageLight.TabIndex = 3;
            this.tabPageLight.Text = "半球写真・光環境";
            this.tabPageLight.UseVisualStyleBackColor = true;
            // 
            // tabPageYearPass
            // 
            this.tabPageYearPass.Controls.Add(this.label21);
            this.tabPageYearPass.Controls.Add(this.numericUpDownPassedYear);
            this.tabPageYearPass.Controls.Add(this.buttonYearPass);
            this.tabPageYearPass.Location = new System.Drawing.Point(4, 22);
            this.tabPageYearPass.Name = "tabPageYearPass";
            this.tabPageYearPass.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageYearPass.Size = new System.Drawing.Size(522, 364);
            this.tabPageYearPass.TabIndex = 2;
            this.tabPageYearPass.Text = "経年変化";
            this.tabPageYearPass.UseVisualStyleBackColor = true;
            // 
            // tabPageThinning
            // 
            this.tabPageThinning.Controls.Add(this.label18);
            this.tabPageThinning.Controls.Add(this.comboBoxThinningType);
            this.tabPageThinning.Controls.Add(this.label19);
            this.tabPageThinning.Controls.Add(this.numericUpDownThinningRate);
            this.tabPageThinning.Controls.Add(this.label20);
            this.tabPageThinning.Controls.Add(this.comboBoxColumnPattern);
            this.tabPageThinning.Controls.Add(this.buttonThinning);
            this.tabPageThinning.Location = new System.Drawing.Point(4, 22);
            this.tabPageThinning.Name = "tabPageThinning";
            this.tabPageThinning.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageThinning.Size = new System.Drawing.Size(522, 364);
            this.tabPageThinning.TabIndex = 1;
            this.tabPageThinning.Text = "間伐";
            this.tabPageThinning.UseVisualStyleBackColor = true;
            // 
            // tabPageMakeStand
            // 
            this.tabPageMakeStand.Controls.Add(this.label1);
            this.tabPageMakeStand.Controls.Add(this.textBoxPlanName);
            this.tabPageMakeStand.Controls.Add(this.label2);
            this.tabPageMakeStand.Controls.Add(this.comboBoxRegion);
            this.tabPageMakeStand.Controls.Add(this.label3);
            this.tabPageMakeStand.Controls.Add(this.comboBoxTreeSpecies);
            this.tabPageMakeStand.Controls.Add(this.label4);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownStandAge);
            this.tabPageMakeStand.Controls.Add(this.label5);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownSiteIndex);
            this.tabPageMakeStand.Controls.Add(this.label6);
            this.tabPageMakeStand.Controls.Add(this.comboBoxElevTop);
            this.tabPageMakeStand.Controls.Add(this.label7);
            this.tabPageMakeStand.Controls.Add(this.textBoxElevTopFile);
            this.tabPageMakeStand.Controls.Add(this.label8);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownAzimuth);
            this.tabPageMakeStand.Controls.Add(this.label9);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownLongitude);
            this.tabPageMakeStand.Controls.Add(this.label10);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownLatitude);
            this.tabPageMakeStand.Controls.Add(this.label11);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownPlantingDensity);
            this.tabPageMakeStand.Controls.Add(this.label12);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownStandDensity);
            this.tabPageMakeStand.Controls.Add(this.label13);
            this.tabPageMakeStand.Controls.Add(this.comboBoxHeightMethod);
            this.tabPageMakeStand.Controls.Add(this.label14);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownMeanHeight);
            this.tabPageMakeStand.Controls.Add(this.label15);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownHeightStd);
            this.tabPageMakeStand.Controls.Add(this.label16);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownMeanDiameter);
            this.tabPageMakeStand.Controls.Add(this.label17);
            this.tabPageMakeStand.Controls.Add(this.numericUpDownDiameterStd);
            this.tabPageMakeStand.Controls.Add(this.buttonMakeStand);
            this.tabPageMakeStand.Location = new System.Drawing.Point(4, 22);
            this.tabPageMakeStand.Name = "tabPageMakeStand";
            this.tabPageMakeStand.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMakeStand.Size = new System.Drawing.Size(522, 364);
            this.tabPageMakeStand.TabIndex = 0;
            this.tabPageMakeStand.Text = "新規林分作成";
            this.tabPageMakeStand.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "作業名称";
            // 
            // textBoxPlanName
            // 
            this.textBoxPlanName.Location = new System.Drawing.Point(120, 15);
            this.textBoxPlanName.Name = "textBoxPlanName";
            this.textBoxPlanName.Size = new System.Drawing.Size(120, 19);
            this.textBoxPlanName.TabIndex = 1;
            this.textBoxPlanName.Text = "新規林分";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "地域";
            // 
            // comboBoxRegion
            // 
            this.comboBoxRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRegion.FormattingEnabled = true;
            this.comboBoxRegion.Location = new System.Drawing.Point(120, 47);
            this.comboBoxRegion.Name = "comboBoxRegion";
            this.comboBoxRegion.Size = new System.Drawing.Size(120, 20);
            this.comboBoxRegion.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "樹種";
            // 
            // comboBoxTreeSpecies
            // 
            this.comboBoxTreeSpecies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTreeSpecies.FormattingEnabled = true;
            this.comboBoxTreeSpecies.Items.AddRange(new object[] {
            "ヒノキ",
            "スギ",
            "カラマツ"});
            this.comboBoxTreeSpecies.Location = new System.Drawing.Point(120, 79);
            this.comboBoxTreeSpecies.Name = "comboBoxTreeSpecies";
            this.comboBoxTreeSpecies.Size = new System.Drawing.Size(120, 20);
            this.comboBoxTreeSpecies.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "林齢[年]";
            // 
            // numericUpDownStandAge
            // 
            this.numericUpDownStandAge.Location = new System.Drawing.Point(120, 111);
            this.numericUpDownStandAge.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDownStandAge.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStandAge.Name = "numericUpDownStandAge";
            this.numericUpDownStandAge.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownStandAge.TabIndex = 7;
            this.numericUpDownStandAge.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 146);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "地位指数";
            // 
            // numericUpDownSiteIndex
            // 
            this.numericUpDownSiteIndex.DecimalPlaces = 1;
            this.numericUpDownSiteIndex.Location = new System.Drawing.Point(120, 143);
            this.numericUpDownSiteIndex.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numericUpDownSiteIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSiteIndex.Name = "numericUpDownSiteIndex";
            this.numericUpDownSiteIndex.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownSiteIndex.TabIndex = 9;
            this.numericUpDownSiteIndex.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 178);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "地盤高";
            // 
            // comboBoxElevTop
            // 
            this.comboBoxElevTop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElevTop.FormattingEnabled = true;
            this.comboBoxElevTop.Items.AddRange(new object[] {
            "平坦",
            "ファイル読込"});
            this.comboBoxElevTop.Location = new System.Drawing.Point(120, 175);
            this.comboBoxElevTop.Name = "comboBoxElevTop";
            this.comboBoxElevTop.Size = new System.Drawing.Size(120, 20);
            this.comboBoxElevTop.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 210);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "地盤高ファイル";
            // 
            // textBoxElevTopFile
            // 
            this.textBoxElevTopFile.Location = new System.Drawing.Point(120, 207);
            this.textBoxElevTopFile.Name = "textBoxElevTopFile";
            this.textBoxElevTopFile.Size = new System.Drawing.Size(120, 19);
            this.textBoxElevTopFile.TabIndex = 13;
            this.textBoxElevTopFile.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 242);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "方位角[度]";
            // 
            // numericUpDownAzimuth
            // 
            this.numericUpDownAzimuth.Location = new System.Drawing.Point(120, 239);
            this.numericUpDownAzimuth.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.numericUpDownAzimuth.Name = "numericUpDownAzimuth";
            this.numericUpDownAzimuth.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownAzimuth.TabIndex = 15;
            this.numericUpDownAzimuth.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 274);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 12);
            this.label9.TabIndex = 16;
            this.label9.Text = "東経[度]";
            // 
            // numericUpDownLongitude
            // 
            this.numericUpDownLongitude.DecimalPlaces = 4;
            this.numericUpDownLongitude.Location = new System.Drawing.Point(120, 271);
            this.numericUpDownLongitude.Maximum = new decimal(new int[] {
            154,
            0,
            0,
            0});
            this.numericUpDownLongitude.Minimum = new decimal(new int[] {
            122,
            0,
            0,
            0});
            this.numericUpDownLongitude.Name = "numericUpDownLongitude";
            this.numericUpDownLongitude.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownLongitude.TabIndex = 17;
            this.numericUpDownLongitude.Value = new decimal(new int[] {
            135,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 306);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "北緯[度]";
            // 
            // numericUpDownLatitude
            // 
            this.numericUpDownLatitude.DecimalPlaces = 4;
            this.numericUpDownLatitude.Location = new System.Drawing.Point(120, 303);
            this.numericUpDownLatitude.Maximum = new decimal(new int[] {
            46,
            0,
            0,
            0});
            this.numericUpDownLatitude.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownLatitude.Name = "numericUpDownLatitude";
            this.numericUpDownLatitude.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownLatitude.TabIndex = 19;
            this.numericUpDownLatitude.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(256, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 12);
            this.label11.TabIndex = 20;
            this.label11.Text = "植栽密度[本/ha]";
            // 
            // numericUpDownPlantingDensity
            // 
            this.numericUpDownPlantingDensity.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownPlantingDensity.Location = new System.Drawing.Point(390, 15);
            this.numericUpDownPlantingDensity.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownPlantingDensity.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownPlantingDensity.Name = "numericUpDownPlantingDensity";
            this.numericUpDownPlantingDensity.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownPlantingDensity.TabIndex = 21;
            this.numericUpDownPlantingDensity.Value = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownPlantingDensity.ValueChanged += new System.EventHandler(this.numericUpDownPlantingDensity_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(256, 50);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 12);
            this.label12.TabIndex = 22;
            this.label12.Text = "立木密度[本/ha]";
            // 
            // numericUpDownStandDensity
            // 
            this.numericUpDownStandDensity.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownStandDensity.Location = new System.Drawing.Point(390, 47);
            this.numericUpDownStandDensity.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownStandDensity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStandDensity.Name = "numericUpDownStandDensity";
            this.numericUpDownStandDensity.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownStandDensity.TabIndex = 23;
            this.numericUpDownStandDensity.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(256, 82);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 12);
            this.label13.TabIndex = 24;
            this.label13.Text = "樹高の決め方";
            // 
            // comboBoxHeightMethod
            // 
            this.comboBoxHeightMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHeightMethod.FormattingEnabled = true;
            this.comboBoxHeightMethod.Items.AddRange(new object[] {
            "平均樹高",
            "地位指数"});
            this.comboBoxHeightMethod.Location = new System.Drawing.Point(390, 79);
            this.comboBoxHeightMethod.Name = "comboBoxHeightMethod";
            this.comboBoxHeightMethod.Size = new System.Drawing.Size(120, 20);
            this.comboBoxHeightMethod.TabIndex = 25;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(256, 114);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 12);
            this.label14.TabIndex = 26;
            this.label14.Text = "平均樹高[m]";
            // 
            // numericUpDownMeanHeight
            // 
            this.numericUpDownMeanHeight.DecimalPlaces = 1;
            this.numericUpDownMeanHeight.Location = new System.Drawing.Point(390, 111);
            this.numericUpDownMeanHeight.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownMeanHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMeanHeight.Name = "numericUpDownMeanHeight";
            this.numericUpDownMeanHeight.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownMeanHeight.TabIndex = 27;
            this.numericUpDownMeanHeight.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(256, 146);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 12);
            this.label15.TabIndex = 28;
            this.label15.Text = "樹高の標準偏差[m]";
            // 
            // numericUpDownHeightStd
            // 
            this.numericUpDownHeightStd.DecimalPlaces = 1;
            this.numericUpDownHeightStd.Location = new System.Drawing.Point(390, 143);
            this.numericUpDownHeightStd.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownHeightStd.Name = "numericUpDownHeightStd";
            this.numericUpDownHeightStd.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownHeightStd.TabIndex = 29;
            this.numericUpDownHeightStd.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(256, 178);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 12);
            this.label16.TabIndex = 30;
            this.label16.Text = "平均胸高直径[cm]";
            // 
            // numericUpDownMeanDiameter
            // 
            this.numericUpDownMeanDiameter.DecimalPlaces = 1;
            this.numericUpDownMeanDiameter.Location = new System.Drawing.Point(390, 175);
            this.numericUpDownMeanDiameter.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownMeanDiameter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMeanDiameter.Name = "numericUpDownMeanDiameter";
            this.numericUpDownMeanDiameter.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownMeanDiameter.TabIndex = 31;
            this.numericUpDownMeanDiameter.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(256, 210);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 12);
            this.label17.TabIndex = 32;
            this.label17.Text = "胸高直径の標準偏差[cm]";
            // 
            // numericUpDownDiameterStd
            // 
            this.numericUpDownDiameterStd.DecimalPlaces = 1;
            this.numericUpDownDiameterStd.Location = new System.Drawing.Point(390, 207);
            this.numericUpDownDiameterStd.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownDiameterStd.Name = "numericUpDownDiameterStd";
            this.numericUpDownDiameterStd.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownDiameterStd.TabIndex = 33;
            this.numericUpDownDiameterStd.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // buttonMakeStand
            // 
            this.buttonMakeStand.Location = new System.Drawing.Point(390, 271);
            this.buttonMakeStand.Name = "buttonMakeStand";
            this.buttonMakeStand.Size = new System.Drawing.Size(100, 28);
            this.buttonMakeStand.TabIndex = 34;
            this.buttonMakeStand.Text = "作成";
            this.buttonMakeStand.UseVisualStyleBackColor = true;
            this.buttonMakeStand.Click += new System.EventHandler(this.buttonMakeStand_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 18);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 12);
            this.label18.TabIndex = 35;
            this.label18.Text = "間伐方法";
            // 
            // comboBoxThinningType
            // 
            this.comboBoxThinningType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxThinningType.FormattingEnabled = true;
            this.comboBoxThinningType.Items.AddRange(new object[] {
            "全層間伐",
            "上層間伐",
            "下層間伐",
            "列状間伐"});
            this.comboBoxThinningType.Location = new System.Drawing.Point(120, 15);
            this.comboBoxThinningType.Name = "comboBoxThinningType";
            this.comboBoxThinningType.Size = new System.Drawing.Size(120, 20);
            this.comboBoxThinningType.TabIndex = 36;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(100, 12);
            this.label19.TabIndex = 37;
            this.label19.Text = "間伐率[%]";
            // 
            // numericUpDownThinningRate
            // 
            this.numericUpDownThinningRate.Location = new System.Drawing.Point(120, 47);
            this.numericUpDownThinningRate.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDownThinningRate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownThinningRate.Name = "numericUpDownThinningRate";
            this.numericUpDownThinningRate.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownThinningRate.TabIndex = 38;
            this.numericUpDownThinningRate.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 82);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(100, 12);
            this.label20.TabIndex = 39;
            this.label20.Text = "列状パターン";
            // 
            // comboBoxColumnPattern
            // 
            this.comboBoxColumnPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColumnPattern.FormattingEnabled = true;
            this.comboBoxColumnPattern.Items.AddRange(new object[] {
            "1伐2残",
            "1伐3残",
            "2伐4残",
            "1伐10残"});
            this.comboBoxColumnPattern.Location = new System.Drawing.Point(120, 79);
            this.comboBoxColumnPattern.Name = "comboBoxColumnPattern";
            this.comboBoxColumnPattern.Size = new System.Drawing.Size(120, 20);
            this.comboBoxColumnPattern.TabIndex = 40;
            // 
            // buttonThinning
            // 
            this.buttonThinning.Location = new System.Drawing.Point(120, 111);
            this.buttonThinning.Name = "buttonThinning";
            this.buttonThinning.Size = new System.Drawing.Size(100, 28);
            this.buttonThinning.TabIndex = 41;
            this.buttonThinning.Text = "間伐";
            this.buttonThinning.UseVisualStyleBackColor = true;
            this.buttonThinning.Click += new System.EventHandler(this.buttonThinning_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(12, 18);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 12);
            this.label21.TabIndex = 42;
            this.label21.Text = "経過年数[年]";
            // 
            // numericUpDownPassedYear
            // 
            this.numericUpDownPassedYear.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownPassedYear.Location = new System.Drawing.Point(120, 15);
            this.numericUpDownPassedYear.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownPassedYear.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownPassedYear.Name = "numericUpDownPassedYear";
            this.numericUpDownPassedYear.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownPassedYear.TabIndex = 43;
            this.numericUpDownPassedYear.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // buttonYearPass
            // 
            this.buttonYearPass.Location = new System.Drawing.Point(120, 47);
            this.buttonYearPass.Name = "buttonYearPass";
            this.buttonYearPass.Size = new System.Drawing.Size(100, 28);
            this.buttonYearPass.TabIndex = 44;
            this.buttonYearPass.Text = "経年変化";
            this.buttonYearPass.UseVisualStyleBackColor = true;
            this.buttonYearPass.Click += new System.EventHandler(this.buttonYearPass_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 18);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(100, 12);
            this.label22.TabIndex = 45;
            this.label22.Text = "撮影方法";
            // 
            // comboBoxViewType
            // 
            this.comboBoxViewType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxViewType.FormattingEnabled = true;
            this.comboBoxViewType.Items.AddRange(new object[] {
            "システマティック",
            "マニュアル"});
            this.comboBoxViewType.Location = new System.Drawing.Point(120, 15);
            this.comboBoxViewType.Name = "comboBoxViewType";
            this.comboBoxViewType.Size = new System.Drawing.Size(120, 20);
            this.comboBoxViewType.TabIndex = 46;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(12, 50);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(100, 12);
            this.label23.TabIndex = 47;
            this.label23.Text = "撮影高さ[m]";
            // 
            // numericUpDownViewHeight
            // 
            this.numericUpDownViewHeight.Location = new System.Drawing.Point(120, 47);
            this.numericUpDownViewHeight.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownViewHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownViewHeight.Name = "numericUpDownViewHeight";
            this.numericUpDownViewHeight.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownViewHeight.TabIndex = 48;
            this.numericUpDownViewHeight.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(12, 82);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(100, 12);
            this.label24.TabIndex = 49;
            this.label24.Text = "撮影点のx座標[m]";
            // 
            // numericUpDownManuX
            // 
            this.numericUpDownManuX.DecimalPlaces = 2;
            this.numericUpDownManuX.Location = new System.Drawing.Point(120, 79);
            this.numericUpDownManuX.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            131072});
            this.numericUpDownManuX.Name = "numericUpDownManuX";
            this.numericUpDownManuX.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownManuX.TabIndex = 50;
            this.numericUpDownManuX.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(12, 114);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(100, 12);
            this.label25.TabIndex = 51;
            this.label25.Text = "撮影点のy座標[m]";
            // 
            // numericUpDownManuY
            // 
            this.numericUpDownManuY.DecimalPlaces = 2;
            this.numericUpDownManuY.Location = new System.Drawing.Point(120, 111);
            this.numericUpDownManuY.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            131072});
            this.numericUpDownManuY.Name = "numericUpDownManuY";
            this.numericUpDownManuY.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownManuY.TabIndex = 52;
            this.numericUpDownManuY.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // buttonHemiphoto
            // 
            this.buttonHemiphoto.Location = new System.Drawing.Point(120, 143);
            this.buttonHemiphoto.Name = "buttonHemiphoto";
            this.buttonHemiphoto.Size = new System.Drawing.Size(100, 28);
            this.buttonHemiphoto.TabIndex = 53;
            this.buttonHemiphoto.Text = "半球写真";
            this.buttonHemiphoto.UseVisualStyleBackColor = true;
            this.buttonHemiphoto.Click += new System.EventHandler(this.buttonHemiphoto_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(256, 18);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(100, 12);
            this.label26.TabIndex = 54;
            this.label26.Text = "太陽方位[度]";
            // 
            // numericUpDownSunAzimuth
            // 
            this.numericUpDownSunAzimuth.Location = new System.Drawing.Point(390, 15);
            this.numericUpDownSunAzimuth.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.numericUpDownSunAzimuth.Name = "numericUpDownSunAzimuth";
            this.numericUpDownSunAzimuth.Size = new System.Drawing.Size(120, 19);
            this.numericUpDownSunAzimuth.TabIndex = 55;
            this.numericUpDownSunAzimuth.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            // 
            // buttonLight
            // 
            this.buttonLight.Location = new System.Drawing.Point(390, 47);
            this.buttonLight.Name = "buttonLight";
            this.buttonLight.Size = new System.Drawing.Size(100, 28);
            this.buttonLight.TabIndex = 56;
            this.buttonLight.Text = "光環境";
            this.buttonLight.UseVisualStyleBackColor = true;
            this.buttonLight.Click += new System.EventHandler(this.buttonLight_Click);
            // 
            // button3D
            // 
            this.button3D.Location = new System.Drawing.Point(390, 111);
            this.button3D.Name = "button3D";
            this.button3D.Size = new System.Drawing.Size(100, 28);
            this.button3D.TabIndex = 57;
            this.button3D.Text = "3D表示";
            this.button3D.UseVisualStyleBackColor = true;
            this.button3D.Click += new System.EventHandler(this.button3D_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(694, 410);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 28);
            this.buttonCancel.TabIndex = 58;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 448);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(800, 22);
            this.statusStrip.TabIndex = 59;
            this.statusStrip.Text = "statusStrip";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(300, 16);
            // 
            // HomeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 470);
            this.Controls.Add(this.listViewPlan);
            this.Controls.Add(this.tabControlJob);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.statusStrip);
            this.Name = "HomeForm";
            this.Text = "Canopy Design Simulation Ver.2";
            this.tabControlJob.ResumeLayout(false);
            this.tabPageMakeStand.ResumeLayout(false);
            this.tabPageMakeStand.PerformLayout();
            this.tabPageThinning.ResumeLayout(false);
            this.tabPageThinning.PerformLayout();
            this.tabPageYearPass.ResumeLayout(false);
            this.tabPageYearPass.PerformLayout();
            this.tabPageLight.ResumeLayout(false);
            this.tabPageLight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStandAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSiteIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAzimuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLongitude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLatitude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPlantingDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStandDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeanHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightStd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeanDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDiameterStd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThinningRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPassedYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownViewHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownManuX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownManuY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSunAzimuth)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox textBoxPlanName;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox comboBoxRegion;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ComboBox comboBoxTreeSpecies;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.NumericUpDown numericUpDownStandAge;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.NumericUpDown numericUpDownSiteIndex;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.ComboBox comboBoxElevTop;
        private System.Windows.Forms.Label label7;
        internal System.Windows.Forms.TextBox textBoxElevTopFile;
        private System.Windows.Forms.Label label8;
        internal System.Windows.Forms.NumericUpDown numericUpDownAzimuth;
        private System.Windows.Forms.Label label9;
        internal System.Windows.Forms.NumericUpDown numericUpDownLongitude;
        private System.Windows.Forms.Label label10;
        internal System.Windows.Forms.NumericUpDown numericUpDownLatitude;
        private System.Windows.Forms.Label label11;
        internal System.Windows.Forms.NumericUpDown numericUpDownPlantingDensity;
        private System.Windows.Forms.Label label12;
        internal System.Windows.Forms.NumericUpDown numericUpDownStandDensity;
        private System.Windows.Forms.Label label13;
        internal System.Windows.Forms.ComboBox comboBoxHeightMethod;
        private System.Windows.Forms.Label label14;
        internal System.Windows.Forms.NumericUpDown numericUpDownMeanHeight;
        private System.Windows.Forms.Label label15;
        internal System.Windows.Forms.NumericUpDown numericUpDownHeightStd;
        private System.Windows.Forms.Label label16;
        internal System.Windows.Forms.NumericUpDown numericUpDownMeanDiameter;
        private System.Windows.Forms.Label label17;
        internal System.Windows.Forms.NumericUpDown numericUpDownDiameterStd;
        private System.Windows.Forms.Button buttonMakeStand;
        private System.Windows.Forms.Label label18;
        internal System.Windows.Forms.ComboBox comboBoxThinningType;
        private System.Windows.Forms.Label label19;
        internal System.Windows.Forms.NumericUpDown numericUpDownThinningRate;
        private System.Windows.Forms.Label label20;
        internal System.Windows.Forms.ComboBox comboBoxColumnPattern;
        private System.Windows.Forms.Button buttonThinning;
        private System.Windows.Forms.Label label21;
        internal System.Windows.Forms.NumericUpDown numericUpDownPassedYear;
        private System.Windows.Forms.Button buttonYearPass;
        private System.Windows.Forms.Label label22;
        internal System.Windows.Forms.ComboBox comboBoxViewType;
        private System.Windows.Forms.Label label23;
        internal System.Windows.Forms.NumericUpDown numericUpDownViewHeight;
        private System.Windows.Forms.Label label24;
        internal System.Windows.Forms.NumericUpDown numericUpDownManuX;
        private System.Windows.Forms.Label label25;
        internal System.Windows.Forms.NumericUpDown numericUpDownManuY;
        private System.Windows.Forms.Button buttonHemiphoto;
        private System.Windows.Forms.Label label26;
        internal System.Windows.Forms.NumericUpDown numericUpDownSunAzimuth;
        private System.Windows.Forms.Button buttonLight;
        private System.Windows.Forms.Button button3D;
        private System.Windows.Forms.TabPage tabPageMakeStand;
        private System.Windows.Forms.TabPage tabPageThinning;
        private System.Windows.Forms.TabPage tabPageYearPass;
        private System.Windows.Forms.TabPage tabPageLight;
        internal System.Windows.Forms.ListView listViewPlan;
        private System.Windows.Forms.ColumnHeader columnHeaderNumber;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.TabControl tabControlJob;
        private System.Windows.Forms.StatusStrip statusStrip;
        internal System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.Button buttonCancel;
    }
}
