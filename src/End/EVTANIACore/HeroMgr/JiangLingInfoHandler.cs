/*
 * Keeps the local list of generals in step with server messages. A full-list message rebuilds
 * CurrentJLInfoList from scratch. Status, troop and recruit messages then look up a general by
 * server id with GetJiangLingByID and patch its fields in place. Every branch except the
 * recruit-count message raises GMEventCenter.OnRefreshJL afterwards so listeners can redraw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using End.EVTANIACore.NetService;
using End.EVTANIACore.Model;
using End.DataCore.Log;

namespace End.EVTANIACore.HeroMgr
{
    public class JiangLingInfoHandler : BaseMgr, IResponseHandler
    {
        #region IResponseHandler 成员

        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            if (type == MessageType.GC_JIANG_LING_DATA_LIST)
            {
                this.JiangLingDataList(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_ZHAO_MU_TIMES)
            {
                this.ZhaoMuTimes(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_JIANG_LING_STATUS_UPDATE)
            {
                this.UpdateJiangLingStatus(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_JIANG_LING_HP_UPDATE)
            {
                this.JiangLingHPUpdate(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_JIANG_LING_MU_BING)
            {
                this.JiangLingMubingProcess(loginData, type, data);
                return;
            }

        }

        private void JiangLingMubingProcess(LoginData loginData, int type, List<object> data)
        {
            // data[0] holds one entry per general: [0] server id, [1] max troops, [2] current
            // troops, [3] recruit time. The max comes before the current value; for example [9001,
            // 5000, 3200, 60] sets the current troops to 3200 and the max to 5000.
            ArrayList jlMbList = (ArrayList)data[0];
            for (int index = 0; index < jlMbList.Count; index++)
            {
                ArrayList infoList = (ArrayList)jlMbList[index];
                long idSvr = Convert.ToInt64(infoList[0]);
                JiangLingInfo jl = this.GetDC().GetJiangLingByID(idSvr);
                if (jl == null)
                {
                    continue;
                }
                jl.totalBingLiNow = Convert.ToInt32(infoList[2]);
                jl.totalBingLiMax = Convert.ToInt32(infoList[1]);
                jl.muBingTime = Convert.ToInt32(infoList[3]);
            }
            GMEventCenter.OnRefreshJL(loginData);
        }
        private void JiangLingHPUpdate(LoginData loginData, int type, List<object> data)
        {
            // Handles a single general: data[0] is the server id, data[1] the max troops and
            // data[2] the current troops. An id with no matching general returns early without
            // raising the refresh event.
            long idSvr = Convert.ToInt64(data[0]);
            JiangLingInfo jl = this.GetDC().GetJiangLingByID(idSvr);
            if (jl == null)
            {
                return;
            }
            jl.totalBingLiNow = Convert.ToInt32(data[2]);
            jl.totalBingLiMax = Convert.ToInt32(data[1]);
            GMEventCenter.OnRefreshJL(loginData);
        }
        private void UpdateJiangLingStatus(LoginData loginData, int type,List<object> data)
        {
            ShowLog("---update jiangling status ");
            // data[0] is the server id and data[1] the new status. The refresh event is raised
            // even when no general matched.
            long idSvr = Convert.ToInt64(data[0]);
            JiangLingInfo jl = this.GetDC().GetJiangLingByID(idSvr);

            if (jl != null)
            {
                jl.status = Convert.ToInt32(data[1]);
            }
            GMEventCenter.OnRefreshJL(loginData);
        }
        private void ZhaoMuTimes(LoginData loginData, int type, List<object> data)
        {
            // Only logs the remaining recruit count; nothing is stored.
            logger.Info("招募次数：   再招 " + data[0] + " 次 必出紫将 !");
        }
        private void JiangLingDataList(LoginData loginData, int type, List<object> data)
        {
            // Each entry of data[0] is handed to JiangLingInfo.InitServer. The new list replaces
            // CurrentJLInfoList wholesale, so generals missing from the message disappear locally.
            ArrayList jiangLingList = (ArrayList)data[0];
            int index = -1;
            List<JiangLingInfo> jlList = new List<JiangLingInfo>();
            // Starting at -1 with a pre-increment visits indexes 0 to Count-1. An empty message
            // leaves an empty CurrentJLInfoList.
            while (++index < jiangLingList.Count)
            {
                JiangLingInfo jl = new JiangLingInfo();
                ArrayList jlInfoList = (ArrayList)jiangLingList[index];
                jl.InitServer(jlInfoList);
                jlList.Add(jl);
                logger.Info("将领："+jl.name + ":" + jl.level+" : "+jl.idServer);
               
            }
            DataCenter.GetCenter(loginData).CurrentJLInfoList = jlList;
            GMEventCenter.OnRefreshJL(loginData);
        }

        #endregion
    }
}
