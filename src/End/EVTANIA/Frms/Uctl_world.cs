/*
 * Shows the map's cities in a read-only list that is rebuilt whenever the event center raises
 * RefreshCityList. Rows come from the DataCenter's cityList for the login the event carries, so
 * the panel keeps no account state or config of its own.
 */
namespace End.EVTANIA.Frms
{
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

    public class Uctl_world : UserControl
    {
        private IContainer components = null;
        private FormUtil util = new FormUtil();
        private ColumnHeader country;
        private ColumnHeader id;
        private GroupBox groupBox1;
        private ListView lv_building;
        private ColumnHeader name;
        private ColumnHeader status;

        public Uctl_world()
        {
            this.InitializeComponent();
            GMEventCenter.RefreshCityList += new EventHandler<GMEvent>(this.GMEventCenter_RefreshCityList);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //释放时退订共享事件
                GMEventCenter.RefreshCityList -= new EventHandler<GMEvent>(this.GMEventCenter_RefreshCityList);
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void GMEventCenter_RefreshCityList(object sender, GMEvent e)
        {
            this.RefreshCity(e.CurrentLoginData);
        }

        /// <summary>
        /// The id column has zero width, which keeps the city id in each row without displaying it.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lv_building = new ListView();
            this.id = new ColumnHeader();
            this.name = new ColumnHeader();
            this.country = new ColumnHeader();
            this.status = new ColumnHeader();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
            this.groupBox1.Controls.Add(this.lv_building);
            this.groupBox1.ForeColor = Color.Maroon;
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(320, 329);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "城市列表";
            this.lv_building.Columns.AddRange(new ColumnHeader[] { this.id, this.name, this.country, this.status });
            this.lv_building.Dock = DockStyle.Fill;
            this.lv_building.FullRowSelect = true;
            this.lv_building.GridLines = true;
            this.lv_building.Location = new Point(3, 17);
            this.lv_building.Name = "lv_building";
            this.lv_building.Size = new Size(314, 309);
            this.lv_building.TabIndex = 0;
            this.lv_building.UseCompatibleStateImageBehavior = false;
            this.lv_building.View = View.Details;
            this.id.Width = 0;
            this.name.Text = "名称";
            this.name.Width = 100;
            this.country.Text = "国家";
            this.country.Width = 50;
            this.status.Text = "状态";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.groupBox1);
            base.Name = "Uctl_world";
            base.Size = new Size(620, 335);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Each row holds the hidden id, the name, the country name and the status text from
        /// ConstData.GetCityStatus. The "和平" status becomes an empty cell, so only the other states
        /// show text.
        /// </summary>
        private void RefreshCity(LoginData loginData)
        {
            Dictionary<int, City> cityList = DataCenter.GetCenter(loginData).cityList;
            List<string[]> subItemsList = new List<string[]>();
            foreach (KeyValuePair<int, City> pair in cityList)
            {
                string[] item = new string[] { pair.Value.cityVo.id.ToString(), pair.Value.cityVo.name, null, null };
                item[2] = pair.Value.cityVo.countryName;
                item[3] = ConstData.GetCityStatus(pair.Value.cityVo.status);
                if (item[3] == "和平")
                {
                    item[3] = "";
                }
                subItemsList.Add(item);
            }
            this.util.UpdateLv(this.lv_building, subItemsList, true);
        }
    }
}
