/*
 * Sends the requests that open the treasure map and logs where its targets lie. EnterMap must come
 * first: it fetches the entry data, waits 800 ms, then asks for the map, so the handler can fill
 * the CurrentMojin that GoStep reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using End.EVTANIACore.ResService;
using End.EVTANIACore.HeroMgr;
using End.EVTANIACore.NetService;

namespace End.EVTANIACore.WorldMgr
{
    public class MojinMgr:BaseMgr
    {
        public MojinMgr(LoginData lg)
        {
            this.CurrentLoginData = lg;
        }

        /// <summary>
        /// 进入摸金地图
        /// </summary>
        public void EnterMap()
        {
            this.GetYitongData();
            this.Sleep(800);
            GetRequest().Send(MessageType.CG_MOJIN_ENTER_MAP, null);
        }

        /// <summary>
        /// 进入摸金前置
        /// </summary>
        public void GetYitongData()
        {
            GetRequest().Send(MessageType.CG_YITONG_DATA, null);
        }

        /// <summary>
        /// 分析摸金地图上的宝藏位置
        /// </summary>
        public void GoStep()
        {
            // Returns early when no map state exists or when cango is not 0.
            if (GetDC().CurrentMojin == null) return;
            Model.Model_mojin mo = this.GetDC().CurrentMojin;

            if (mo.cango != 0)
            {
                logger.Warning("摸金不可进入");
                return;
            }
            #region "分析宝藏"

            Dictionary<int, ArrayList> list = mo.shijianDic;
            List<int> target = new List<int>();
            Dictionary<int, int> targetD = new Dictionary<int, int>();
            string m = "";
            // Points of type 1 are collected as targets and listed in the log line. Every point
            // goes into targetD by its id, which is unique because the handler keys the dictionary
            // by the same element.
            foreach (KeyValuePair<int, ArrayList> kv in list)
            {
                ArrayList info = kv.Value;
                int id = Convert.ToInt32(info[0]);
                int type = Convert.ToInt32(info[1]);
                if (type == 1)//1：重要目的地  2：一步就能到  3：中立事件
                {
                    target.Add(id);
                    m = m + id + ",";
                }
                targetD.Add(id, type);
            }
            // TrimEnd removes the trailing comma. No move request is sent here.
            this.ShowLog("当前位置：" + mo.curId + " 本次剩余步数：" + mo.pace + " 宝藏位置：" + m.TrimEnd(','));
            #endregion
        }
    
        public int GetNextPoint(Dictionary<int,int> data,int currentID,int target)
        {
            // Returns 0 whatever the input.
            return 0;
        }
    }
}
