/*
 * Lists the account's generals and ties seven check boxes and a numeric keep count to that
 * account's config. The Init event stores the login and loads the config into the controls while
 * isinit is set. After that, any control change writes all eight values and saves. The RefreshJL
 * event rebuilds the rows from CurrentJLInfoList, and any exception is logged instead of reaching
 * the code that raised the event.
 */
namespace End.EVTANIA.Frms
{
    using End.DataCore.Log;
    using End.EVTANIACore;
    using End.EVTANIACore.Model;
    using End.EVTANIACore.NetService;
    using QuaveRen;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class Uctl_Jiangling : UserControl
    {
        private IContainer components = null;
        /// <summary>
        /// Login set by the Init handler; the change handler saves to this account.
        /// </summary>
        private LoginData lg;
        private FormUtil util = new FormUtil();
        /// <summary>
        /// True while the Init handler loads values, so the change handler does not save
        /// half-loaded settings.
        /// </summary>
        private bool isinit;
        private CheckBox cb_boss;
        private CheckBox cb_dangtiao;
        private CheckBox cb_gz;
        private CheckBox cb_guozhang_mubing;
        private CheckBox cb_mb;
        private CheckBox cb_tingz;
        private CheckBox cb_tujing;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private GroupBox groupBox1;
        private ColumnHeader idserver;
        private ListView lv_building;
        private ColumnHeader level;
        private ColumnHeader name;
        private NumericUpDown nm_keepmubing;
        private ColumnHeader quality;

        public Uctl_Jiangling()
        {
            this.InitializeComponent();
            GMEventCenter.RefreshJL += new EventHandler<GMEvent>(this.GMEventCenter_RefreshJL);
            GMEventCenter.Init += new EventHandler<GMEvent>(this.GMEventCenter_Init);
        }

        /// <summary>
        /// Shared by all seven boxes and by nm_keepmubing's ValueChanged, so a change to any one
        /// control writes every value. Convert.ToInt32 rounds the spinner's decimal Value to the
        /// nearest integer.
        /// </summary>
        private void cb_dangtiao_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.isinit)
            {
                DataCenter.GetCenter(this.lg).GetCfg().AutoDantiao = this.cb_dangtiao.Checked;
                DataCenter.GetCenter(this.lg).GetCfg().AutoMubing = this.cb_mb.Checked;
                DataCenter.GetCenter(this.lg).GetCfg().AutoTujing = this.cb_tujing.Checked;
                DataCenter.GetCenter(this.lg).GetCfg().AutoBoss = this.cb_boss.Checked;
                DataCenter.GetCenter(this.lg).GetCfg().CountryFightMuBing = this.cb_guozhang_mubing.Checked;
                DataCenter.GetCenter(this.lg).GetCfg().GuozhangTingzhang = this.cb_tingz.Checked;
                DataCenter.GetCenter(this.lg).GetCfg().AutoCountryFight = this.cb_gz.Checked;
                DataCenter.GetCenter(this.lg).GetCfg().KeepMubingCount = Convert.ToInt32(this.nm_keepmubing.Value);
                DataCenter.GetCenter(this.lg).SaveCfg();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //释放时退订共享事件
                GMEventCenter.RefreshJL -= new EventHandler<GMEvent>(this.GMEventCenter_RefreshJL);
                GMEventCenter.Init -= new EventHandler<GMEvent>(this.GMEventCenter_Init);
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Order matters here: isinit is raised before any control is touched and cleared only
        /// after the last one. lg is assigned before the reads that depend on it. SetNum can fire
        /// ValueChanged too, and the same flag guards it.
        /// </summary>
        private void GMEventCenter_Init(object sender, GMEvent e)
        {
            this.isinit = true;
            this.lg = e.CurrentLoginData;
            this.util.DoChecked(this.cb_dangtiao, DataCenter.GetCenter(this.lg).GetCfg().AutoDantiao);
            this.util.DoChecked(this.cb_mb, DataCenter.GetCenter(this.lg).GetCfg().AutoMubing);
            this.util.DoChecked(this.cb_tujing, DataCenter.GetCenter(this.lg).GetCfg().AutoTujing);
            this.util.DoChecked(this.cb_boss, DataCenter.GetCenter(this.lg).GetCfg().AutoBoss);
            this.util.DoChecked(this.cb_guozhang_mubing, DataCenter.GetCenter(this.lg).GetCfg().CountryFightMuBing);
            this.util.DoChecked(this.cb_gz, DataCenter.GetCenter(this.lg).GetCfg().AutoCountryFight);
            this.util.DoChecked(this.cb_tingz, DataCenter.GetCenter(this.lg).GetCfg().GuozhangTingzhang);
            this.util.SetNum(this.nm_keepmubing, DataCenter.GetCenter(this.lg).GetCfg().KeepMubingCount);
            this.isinit = false;
        }

        /// <summary>
        /// If the refresh throws, the message is logged and UpdateLv is never reached, so the list
        /// keeps the rows it showed before.
        /// </summary>
        private void GMEventCenter_RefreshJL(object sender, GMEvent e)
        {
            try
            {
                this.RefreshJL(e.CurrentLoginData);
            }
            catch (Exception exception)
            {
                LogManager.GetLogger().Error("刷新将领异常！" + exception.Message);
            }
        }

        /// <summary>
        /// The keep-count spinner gets a maximum of 1000000 and a starting value of 1000; the Init
        /// handler later overwrites that value with the saved count.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lv_building = new ListView();
            this.idserver = new ColumnHeader();
            this.name = new ColumnHeader();
            this.level = new ColumnHeader();
            this.quality = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.cb_dangtiao = new CheckBox();
            this.cb_tujing = new CheckBox();
            this.cb_mb = new CheckBox();
            this.nm_keepmubing = new NumericUpDown();
            this.cb_gz = new CheckBox();
            this.cb_boss = new CheckBox();
            this.cb_guozhang_mubing = new CheckBox();
            this.cb_tingz = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.nm_keepmubing.BeginInit();
            base.SuspendLayout();
            this.groupBox1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
            this.groupBox1.Controls.Add(this.lv_building);
            this.groupBox1.ForeColor = Color.Maroon;
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(614, 177);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "将领列表";
            this.lv_building.Columns.AddRange(new ColumnHeader[] { this.idserver, this.name, this.level, this.quality, this.columnHeader2, this.columnHeader3, this.columnHeader4 });
            this.lv_building.Dock = DockStyle.Fill;
            this.lv_building.FullRowSelect = true;
            this.lv_building.GridLines = true;
            this.lv_building.Location = new Point(3, 17);
            this.lv_building.Name = "lv_building";
            this.lv_building.Size = new Size(608, 157);
            this.lv_building.TabIndex = 0;
            this.lv_building.UseCompatibleStateImageBehavior = false;
            this.lv_building.View = View.Details;
            this.idserver.Width = 0;
            this.name.Text = "名称";
            this.name.Width = 100;
            this.level.Text = "等级";
            this.level.Width = 50;
            this.quality.Text = "质量";
            this.columnHeader2.Text = "兵力";
            this.columnHeader2.Width = 140;
            this.columnHeader3.Text = "当前城市";
            this.columnHeader3.Width = 100;
            this.columnHeader4.Text = "状态";
            this.cb_dangtiao.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cb_dangtiao.AutoSize = true;
            this.cb_dangtiao.Checked = true;
            this.cb_dangtiao.CheckState = CheckState.Checked;
            this.cb_dangtiao.ForeColor = Color.Maroon;
            this.cb_dangtiao.Location = new Point(6, 186);
            this.cb_dangtiao.Name = "cb_dangtiao";
            this.cb_dangtiao.Size = new Size(72, 16);
            this.cb_dangtiao.TabIndex = 2;
            this.cb_dangtiao.Text = "自动单挑";
            this.cb_dangtiao.UseVisualStyleBackColor = true;
            this.cb_dangtiao.CheckedChanged += new EventHandler(this.cb_dangtiao_CheckedChanged);
            this.cb_tujing.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cb_tujing.AutoSize = true;
            this.cb_tujing.Checked = true;
            this.cb_tujing.CheckState = CheckState.Checked;
            this.cb_tujing.ForeColor = Color.Maroon;
            this.cb_tujing.Location = new Point(85, 186);
            this.cb_tujing.Name = "cb_tujing";
            this.cb_tujing.Size = new Size(72, 16);
            this.cb_tujing.TabIndex = 2;
            this.cb_tujing.Text = "自动突进";
            this.cb_tujing.UseVisualStyleBackColor = true;
            this.cb_tujing.CheckedChanged += new EventHandler(this.cb_dangtiao_CheckedChanged);
            this.cb_mb.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cb_mb.AutoSize = true;
            this.cb_mb.Checked = true;
            this.cb_mb.CheckState = CheckState.Checked;
            this.cb_mb.ForeColor = Color.Maroon;
            this.cb_mb.Location = new Point(166, 186);
            this.cb_mb.Name = "cb_mb";
            this.cb_mb.Size = new Size(144, 16);
            this.cb_mb.TabIndex = 2;
            this.cb_mb.Text = "自动募兵；保留募兵令";
            this.cb_mb.UseVisualStyleBackColor = true;
            this.cb_mb.CheckedChanged += new EventHandler(this.cb_dangtiao_CheckedChanged);
            this.nm_keepmubing.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.nm_keepmubing.Location = new Point(313, 184);
            this.nm_keepmubing.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.nm_keepmubing.Name = "nm_keepmubing";
            this.nm_keepmubing.Size = new Size(62, 21);
            this.nm_keepmubing.TabIndex = 3;
            this.nm_keepmubing.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nm_keepmubing.ValueChanged += new EventHandler(this.cb_dangtiao_CheckedChanged);
            this.cb_gz.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cb_gz.AutoSize = true;
            this.cb_gz.Checked = true;
            this.cb_gz.CheckState = CheckState.Checked;
            this.cb_gz.ForeColor = Color.Maroon;
            this.cb_gz.Location = new Point(6, 221);
            this.cb_gz.Name = "cb_gz";
            this.cb_gz.Size = new Size(72, 16);
            this.cb_gz.TabIndex = 2;
            this.cb_gz.Text = "自动国战";
            this.cb_gz.UseVisualStyleBackColor = true;
            this.cb_gz.CheckedChanged += new EventHandler(this.cb_dangtiao_CheckedChanged);
            this.cb_boss.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cb_boss.AutoSize = true;
            this.cb_boss.Checked = true;
            this.cb_boss.CheckState = CheckState.Checked;
            this.cb_boss.ForeColor = Color.Maroon;
            this.cb_boss.Location = new Point(84, 221);
            this.cb_boss.Name = "cb_boss";
            this.cb_boss.Size = new Size(84, 16);
            this.cb_boss.TabIndex = 2;
            this.cb_boss.Text = "自动打BOSS";
            this.cb_boss.UseVisualStyleBackColor = true;
            this.cb_boss.CheckedChanged += new EventHandler(this.cb_dangtiao_CheckedChanged);
            this.cb_guozhang_mubing.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cb_guozhang_mubing.AutoSize = true;
            this.cb_guozhang_mubing.Checked = true;
            this.cb_guozhang_mubing.CheckState = CheckState.Checked;
            this.cb_guozhang_mubing.ForeColor = Color.Maroon;
            this.cb_guozhang_mubing.Location = new Point(395, 186);
            this.cb_guozhang_mubing.Name = "cb_guozhang_mubing";
            this.cb_guozhang_mubing.Size = new Size(72, 16);
            this.cb_guozhang_mubing.TabIndex = 2;
            this.cb_guozhang_mubing.Text = "国战募兵";
            this.cb_guozhang_mubing.UseVisualStyleBackColor = true;
            this.cb_guozhang_mubing.CheckedChanged += new EventHandler(this.cb_dangtiao_CheckedChanged);
            this.cb_tingz.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cb_tingz.AutoSize = true;
            this.cb_tingz.Checked = true;
            this.cb_tingz.CheckState = CheckState.Checked;
            this.cb_tingz.ForeColor = Color.Maroon;
            this.cb_tingz.Location = new Point(481, 186);
            this.cb_tingz.Name = "cb_tingz";
            this.cb_tingz.Size = new Size(114, 16);
            this.cb_tingz.TabIndex = 2;
            this.cb_tingz.Text = "国战前1小时停战";
            this.cb_tingz.UseVisualStyleBackColor = true;
            this.cb_tingz.CheckedChanged += new EventHandler(this.cb_dangtiao_CheckedChanged);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.nm_keepmubing);
            base.Controls.Add(this.cb_mb);
            base.Controls.Add(this.cb_tujing);
            base.Controls.Add(this.cb_tingz);
            base.Controls.Add(this.cb_guozhang_mubing);
            base.Controls.Add(this.cb_boss);
            base.Controls.Add(this.cb_gz);
            base.Controls.Add(this.cb_dangtiao);
            base.Controls.Add(this.groupBox1);
            base.Name = "Uctl_Jiangling";
            base.Size = new Size(620, 335);
            this.groupBox1.ResumeLayout(false);
            this.nm_keepmubing.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// For each general, the status cell is "移动中" when isRunning, otherwise GetCityStatus().
        /// Any non-zero status blanks that cell. Status 0 also appends "(上阵)" to the name. The
        /// troops cell joins three numbers, so bingLi 100, totalBingLiNow 500 and totalBingLiMax
        /// 800 give "100-500-800".
        /// </summary>
        private void RefreshJL(LoginData loginData)
        {
            List<JiangLingInfo> currentJLInfoList = DataCenter.GetCenter(loginData).CurrentJLInfoList;
            List<string[]> subItemsList = new List<string[]>();
            foreach (JiangLingInfo info in currentJLInfoList)
            {
                string status = info.isRunning ? "移动中" : info.GetCityStatus();
                if (info.status != 0)
                {
                    status = "";
                }
                string name = info.name;
                if (info.status == 0)
                {
                    name = name + "(上阵)";
                }
                string[] item = new string[] { info.idServer.ToString(), name, info.level.ToString(), info.GetQualityName(), info.bingLi + "-" + info.totalBingLiNow + "-" + info.totalBingLiMax, info.GetCityName(), status };
                subItemsList.Add(item);
            }
            this.util.UpdateLv(this.lv_building, subItemsList, true);
        }
    }
}
