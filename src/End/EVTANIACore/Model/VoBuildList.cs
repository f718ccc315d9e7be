/*
 * One build queue entry. InitStaticData reads the required level and cost string from
 * TB_BuildList. A missing row is logged and leaves both fields unchanged. isBuy starts true.
 */
using End.EVTANIACore.ResService;
using System;
using End.DataCore.Log;
using System.Collections.Generic;
namespace End.EVTANIACore.Model
{
    public class VoBuildList
    {
        private End.DataCore.Log.ILog logger = End.DataCore.Log.LogManager.GetLogger();
        public static int NEED_LEVEL = 0;
        public static int NEED_COST = 1;
        public VoBuildList()
        {

        }
        public int id;
        public int need_level;
        /// <summary>
        /// Kept as raw text; it is not parsed here.
        /// </summary>
        public string need_cost;


        public Building building;
        public void InitStaticData(int i)
        {
            List<Object> data = ResManager.GetDataByKey(DBRes.TB_BuildList, i + "");
            // The id is not stored here; only need_level and need_cost are filled.
            if (data == null) { 
                logger.Error("没有建筑序列：" + i);
                return;
            }
            need_level = Convert.ToInt32(data[NEED_LEVEL]);
            need_cost = data[NEED_COST].ToString();
        }
        public DateTime createTime;
        public bool isBuy = true;
    }
}
