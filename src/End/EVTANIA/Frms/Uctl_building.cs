/*
 * Shows the account's buildings in a list and ties five check boxes to that account's auto-task
 * flags. The Init event stores the login and copies its config into the boxes. After that, any box
 * change writes all five boxes back and saves the config. The RefreshBuilding event rebuilds the
 * rows from the DataCenter's CurrentBuilding for the login that the event carries. The isinit flag
 * keeps the loading of the boxes from triggering saves.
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

    public class Uctl_building : UserControl
    {
        private IContainer components = null;
        /// <summary>
        /// Set only by the Init handler, and SaveCfg writes to this login. Saves therefore go to
        /// the account most recently initialised, not to the one a refresh event carries.
        /// </summary>
        private LoginData currentLogin;
        private FormUtil util = new FormUtil();
        /// <summary>
        /// True while InitCfg pushes stored values into the boxes, so the CheckedChanged handler
        /// skips writing them straight back.
        /// </summary>
        private bool isinit;
        private ColumnHeader columnHeader1;
        private ColumnHeader id;
        private CheckBox cb_building_upgrade;
        private CheckBox cb_kz;
        private CheckBox cb_hs;
        private CheckBox cb_ms;
        private CheckBox cb_ggzj;
        private GroupBox groupBox1;
        private ListView lv_building;
        private ColumnHeader name;

        /// <summary>
        /// Subscribes to the shared event center at construction, so the panel reacts to logins and
        /// building refreshes from then on, until it is disposed.
        /// </summary>
        public Uctl_building()
        {
            this.InitializeComponent();
            GMEventCenter.RefreshBuilding += new EventHandler<GMEvent>(this.GMEventCenter_RefreshBuilding);
            GMEventCenter.Init += new EventHandler<GMEvent>(this.GMEventCenter_Init);
        }

        /// <summary>
        /// One handler serves all five boxes, so changing any one box rewrites every flag from the
        /// current box states.
        /// </summary>
        private void cb_building_upgrade_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.isinit)
            {
                this.SaveCfg();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //释放时退订共享事件
                GMEventCenter.RefreshBuilding -= new EventHandler<GMEvent>(this.GMEventCenter_RefreshBuilding);
                GMEventCenter.Init -= new EventHandler<GMEvent>(this.GMEventCenter_Init);
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void GMEventCenter_Init(object sender, GMEvent e)
        {
            this.currentLogin = e.CurrentLoginData;
            this.InitCfg(e.CurrentLoginData);
        }

        private void GMEventCenter_RefreshBuilding(object sender, GMEvent e)
        {
            this.RefreshBuilding(e.CurrentLoginData);
        }

        /// <summary>
        /// Raises isinit around the loads. Without it, each DoChecked that flips a box would fire
        /// the handler and save a config that is only partly loaded.
        /// </summary>
        private void InitCfg(LoginData lg)
        {
            this.isinit = true;
            this.util.DoChecked(this.cb_building_upgrade, DataCenter.GetCenter(lg).GetCfg().AutoUpdateBuilding);
            this.util.DoChecked(this.cb_kz, DataCenter.GetCenter(lg).GetCfg().AutoKuangzhang);
            this.util.DoChecked(this.cb_hs, DataCenter.GetCenter(lg).GetCfg().AutoLiangcao);
            this.util.DoChecked(this.cb_ggzj, DataCenter.GetCenter(lg).GetCfg().AutoGG);
            this.util.DoChecked(this.cb_ms, DataCenter.GetCenter(lg).GetCfg().AutoMingsheng);
            this.isinit = false;
        }

        /// <summary>
        /// Copies all five flags before calling SaveCfg, so the saved config always matches the
        /// full set of boxes.
        /// </summary>
        private void SaveCfg()
        {
            DataCenter.GetCenter(this.currentLogin).GetCfg().AutoUpdateBuilding = this.cb_building_upgrade.Checked;
            DataCenter.GetCenter(this.currentLogin).GetCfg().AutoKuangzhang = this.cb_kz.Checked;
            DataCenter.GetCenter(this.currentLogin).GetCfg().AutoLiangcao = this.cb_hs.Checked;
            DataCenter.GetCenter(this.currentLogin).GetCfg().AutoGG = this.cb_ggzj.Checked;
            DataCenter.GetCenter(this.currentLogin).GetCfg().AutoMingsheng = this.cb_ms.Checked;
            DataCenter.GetCenter(this.currentLogin).SaveCfg();
        }

        /// <summary>
        /// The id column has width 0, so each row carries the building id without showing it.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lv_building = new ListView();
            this.id = new ColumnHeader();
            this.name = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.cb_building_upgrade = new CheckBox();
            this.cb_kz = new CheckBox();
            this.cb_hs = new CheckBox();
            this.cb_ms = new CheckBox();
            this.cb_ggzj = new CheckBox();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
            this.groupBox1.Controls.Add(this.lv_building);
            this.groupBox1.ForeColor = Color.Maroon;
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(281, 329);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "建筑列表";
            this.lv_building.Columns.AddRange(new ColumnHeader[] { this.id, this.name, this.columnHeader1 });
            this.lv_building.Dock = DockStyle.Fill;
            this.lv_building.FullRowSelect = true;
            this.lv_building.GridLines = true;
            this.lv_building.Location = new Point(3, 17);
            this.lv_building.Name = "lv_building";
            this.lv_building.Size = new Size(275, 309);
            this.lv_building.TabIndex = 0;
            this.lv_building.UseCompatibleStateImageBehavior = false;
            this.lv_building.View = View.Details;
            this.id.Width = 0;
            this.name.Text = "名称";
            this.name.Width = 100;
            this.columnHeader1.Text = "等级";
            this.cb_building_upgrade.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cb_building_upgrade.AutoSize = true;
            this.cb_building_upgrade.Checked = true;
            this.cb_building_upgrade.CheckState = CheckState.Checked;
            this.cb_building_upgrade.ForeColor = Color.Maroon;
            this.cb_building_upgrade.Location = new Point(300, 20);
            this.cb_building_upgrade.Name = "cb_building_upgrade";
            this.cb_building_upgrade.Size = new Size(96, 16);
            this.cb_building_upgrade.TabIndex = 1;
            this.cb_building_upgrade.Text = "自动升级建筑";
            this.cb_building_upgrade.UseVisualStyleBackColor = true;
            this.cb_building_upgrade.CheckedChanged += new EventHandler(this.cb_building_upgrade_CheckedChanged);
            this.cb_kz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cb_kz.AutoSize = true;
            this.cb_kz.Checked = true;
            this.cb_kz.CheckState = CheckState.Checked;
            this.cb_kz.ForeColor = Color.Maroon;
            this.cb_kz.Location = new Point(300, 55);
            this.cb_kz.Name = "cb_kz";
            this.cb_kz.Size = new Size(72, 16);
            this.cb_kz.TabIndex = 1;
            this.cb_kz.Text = "自动矿战";
            this.cb_kz.UseVisualStyleBackColor = true;
            this.cb_kz.CheckedChanged += new EventHandler(this.cb_building_upgrade_CheckedChanged);
            this.cb_hs.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cb_hs.AutoSize = true;
            this.cb_hs.Checked = true;
            this.cb_hs.CheckState = CheckState.Checked;
            this.cb_hs.ForeColor = Color.Maroon;
            this.cb_hs.Location = new Point(300, 92);
            this.cb_hs.Name = "cb_hs";
            this.cb_hs.Size = new Size(96, 16);
            this.cb_hs.TabIndex = 1;
            this.cb_hs.Text = "自动护送粮草";
            this.cb_hs.UseVisualStyleBackColor = true;
            this.cb_hs.CheckedChanged += new EventHandler(this.cb_building_upgrade_CheckedChanged);
            this.cb_ms.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cb_ms.AutoSize = true;
            this.cb_ms.Checked = true;
            this.cb_ms.CheckState = CheckState.Checked;
            this.cb_ms.ForeColor = Color.Maroon;
            this.cb_ms.Location = new Point(300, 127);
            this.cb_ms.Name = "cb_ms";
            this.cb_ms.Size = new Size(96, 16);
            this.cb_ms.TabIndex = 1;
            this.cb_ms.Text = "自动民生民情";
            this.cb_ms.UseVisualStyleBackColor = true;
            this.cb_ms.CheckedChanged += new EventHandler(this.cb_building_upgrade_CheckedChanged);
            this.cb_ggzj.AccessibleDescription = "";
            this.cb_ggzj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cb_ggzj.AutoSize = true;
            this.cb_ggzj.Checked = true;
            this.cb_ggzj.CheckState = CheckState.Checked;
            this.cb_ggzj.ForeColor = Color.Maroon;
            this.cb_ggzj.Location = new Point(300, 159);
            this.cb_ggzj.Name = "cb_ggzj";
            this.cb_ggzj.Size = new Size(96, 16);
            this.cb_ggzj.TabIndex = 1;
            this.cb_ggzj.Text = "自动过关斩将";
            this.cb_ggzj.UseVisualStyleBackColor = true;
            this.cb_ggzj.CheckedChanged += new EventHandler(this.cb_building_upgrade_CheckedChanged);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.cb_ggzj);
            base.Controls.Add(this.cb_ms);
            base.Controls.Add(this.cb_hs);
            base.Controls.Add(this.cb_kz);
            base.Controls.Add(this.cb_building_upgrade);
            base.Controls.Add(this.groupBox1);
            base.Name = "Uctl_building";
            base.Size = new Size(620, 335);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Builds one row per building: hidden id, name and level. The name gets "(升级中)" appended
        /// when BuildList is non-null; for example, a level-3 building with a BuildList yields {id,
        /// name + "(升级中)", "3"}.
        /// </summary>
        private void RefreshBuilding(LoginData loginData)
        {
            Dictionary<string, Building> currentBuilding = DataCenter.GetCenter(loginData).CurrentBuilding;
            List<string[]> subItemsList = new List<string[]>();
            foreach (KeyValuePair<string, Building> pair in currentBuilding)
            {
                string[] item = new string[] { pair.Value.buildInfo.id.ToString(), pair.Value.buildInfo.name, null };
                if (pair.Value.BuildList != null)
                {
                    item[1] = item[1] + "(升级中)";
                }
                item[2] = pair.Value.buildInfo.level.ToString();
                subItemsList.Add(item);
            }
            this.util.UpdateLv(this.lv_building, subItemsList, false);
        }
    }
}
