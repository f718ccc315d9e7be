/*
 * Represents one mining area in the mine war and builds its mines from two sources. Setting id
 * reads the area's name, type, color, total time and a mine layout string from the TB_KUANGQU
 * table. SetKuangData then joins that layout with server rows into dicKuang. id must therefore be
 * set before SetKuangData, because layoutData is filled only by the id setter. idServer should also be
 * set first, because it is copied into every mine. The lefttime setter stores the value together
 * with the moment it was set.
 */
using End.EVTANIACore.ResService;
using System;
using System.Collections;
using System.Collections.Generic;
namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 矿战的矿区 
    /// </summary>
    public class VoKuangzhanKuangqu
    {
        public int id
        {
            set
            {
                _id = value;
                // Row columns used here: 0 name, 1 type, 2 color, 3 layout string, 5 total time;
                // column 4 is not read.
                List<Object> data = ResManager.GetDataByKey(DBRes.TB_KUANGQU, _id.ToString());
                name = data[0].ToString();
                type = Convert.ToInt32(data[1]);
                color = Convert.ToInt32(data[2]);
                totalTime = Convert.ToInt32(data[5]);
                layoutData = data[3].ToString();
                logger.Warning("矿区:" + _id + " name:" + name + " type:" + type + " color:" + color + " totalTime:" + totalTime);
            }
            get
            {
                return _id;
            }
        }
        private End.DataCore.Log.ILog logger = End.DataCore.Log.LogManager.GetLogger();
        public string name = "";
        public int type;
        public int color;
        public Dictionary<string, VoKuangzhanKuang> dicKuang;
        public int totalTime;
        private string layoutData = "";
        public long idServer;
        public int lefttime
        {
            set
            {
                _lefttime = value;
                // Stamps the local time at which the remaining time arrived, so _lefttime and
                // lefttimer together describe one countdown snapshot.
                lefttimer = DateTime.Now;
            }

        }
        private int _lefttime;
        public DateTime lefttimer;
        private int _id;
        public void SetKuangData(ArrayList data)
        {
            // A new dictionary is made on every call, so mines from an earlier call are dropped.
            dicKuang = new Dictionary<string, VoKuangzhanKuang>();
            // Each layout entry is read as [0] mine id, [1] value passed to the VoKuangzhanKuang
            // constructor, [2] x, [3] y.
            ArrayList kuanglist = GMUtil.SplicObj(layoutData, ",_");
            int i = -1;
            VoKuangzhanKuang k = null;
            Dictionary<int, ArrayList> dic = new Dictionary<int, ArrayList>();
            while (++i < kuanglist.Count)
            {
                ArrayList d = (ArrayList)kuanglist[i];
                // Entries are reordered into [x, y, constructor value]. For example, layout entry
                // [7, 2, 30, 40] becomes dic[7] = [30, 40, 2], giving mine 7 at (30,40) built with
                // 2.
                ArrayList a = new ArrayList();
                a.Add(Convert.ToInt32(d[2]));
                a.Add(Convert.ToInt32(d[3]));
                a.Add(Convert.ToInt32(d[1]));
                // Dictionary.Add throws ArgumentException if the layout lists the same mine id
                // twice.
                dic.Add(Convert.ToInt32(d[0]), a);
            }
            i = -1;
            while (++i < data.Count)
            {
                // Server row layout: [0] owner name, [1] country, [2] mine id, [3] timeZhangling,
                // [4] owner id, [5] fighting flag.
                ArrayList sub = (ArrayList)data[i];
                int id = Convert.ToInt32(sub[2]);
                // Throws KeyNotFoundException when the server names a mine that is absent from
                // this area's layout.
                ArrayList temp = dic[id];
                k = new VoKuangzhanKuang(Convert.ToInt32(temp[2]));
                k.id = id;
                k.x = Convert.ToInt32(temp[0]);
                k.y = Convert.ToInt32(temp[1]);
                k.idServerQu = idServer;
                k.ownerName = sub[0].ToString();
                k.country = Convert.ToInt32(sub[1]);
                k.timeZhangling = Convert.ToInt32(sub[3]);
                k.ownerId = Convert.ToInt64(sub[4]);
                // Only the exact value 1 counts as fighting.
                k.isFighting = Convert.ToInt32(sub[5]) == 1;
                // Keyed by the mine id as a string; a duplicate server row for the same mine
                // throws.
                dicKuang.Add(k.id.ToString(), k);
                logger.Warning("矿区:" + _id + " 矿：" + id + " xy:" + k.x + "," + k.y + " ownername:" + k.ownerName + "(" + k.ownerId + ") country:" + k.country + "(" + ConstData.GetCountryName(k.country) + ") timezhangling:" + k.timeZhangling);
            }
        }
        public ArrayList kuangData;
    }
}
