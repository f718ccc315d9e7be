/*
 * 账号的挂机设置，按字段名存在 QuaveRen.FileCfg(以用户名为文件名)里。
 */
using System;
using System.Reflection;
using QuaveRen;

namespace End.EVTANIACore.NetService
{
    public class UserCfg
    {
        public bool AutoUpdateBuilding;
        public bool AutoGG;
        public bool AutoMingsheng;
        public bool AutoKuangzhang;
        public bool AutoLiangcao;
        public bool AutoDantiao;
        public bool AutoMubing;
        public bool AutoTujing;
        public bool AutoBoss;
        public bool AutoCountryFight;
        public bool CountryFightMuBing;
        public bool GuozhangTingzhang;
        public int KeepMubingCount = 10;
        public int GGMubingCount = 5;
        public double FightPercent = 0.5;
        public int[] KuangType = new int[] { 1, 2, 3 };
        public int KuangColor = 1;
        public int Liangcaotype = 1;

        private FileCfg file;

        public UserCfg(string userName)
        {
            file = new FileCfg(userName);
            foreach (FieldInfo f in GetType().GetFields())
            {
                string v = file.GetCfg(f.Name);
                if (string.IsNullOrEmpty(v)) continue;
                if (f.FieldType == typeof(int[]))
                {
                    f.SetValue(this, Array.ConvertAll(v.Split('_'), Convert.ToInt32));
                }
                else
                {
                    f.SetValue(this, Convert.ChangeType(v, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        public void Save()
        {
            foreach (FieldInfo f in GetType().GetFields())
            {
                object v = f.GetValue(this);
                file.SetCfg(f.Name, v is int[] ? string.Join("_", (int[])v) : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
            }
        }
    }
}
