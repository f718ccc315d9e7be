/*
 * Sends mine-battle and grain-escort requests, then decides from the state that KuangzhanHandler
 * fills in whether to go on. Each automatic routine sends a request, sleeps for a fixed time so
 * the reply can arrive, and then reads GetDC(). The sleep is the only ordering between a request
 * and its reply.
 */
using System.Collections.Generic;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;
using End.EVTANIACore.HeroMgr;
using End.EVTANIACore.NetService;

namespace End.EVTANIACore.WorldMgr
{
    public class KuangzhanMgr:BaseMgr
    {
        public KuangzhanMgr(LoginData ld)
        {
            this.CurrentLoginData = ld;
        }
        public void Enter()
        {
            GetRequest().Send(MessageType.CG_KUANGZHAN2_ENTER, null);
        }

        public void Search()
        {
            ShowLog("搜索矿区......");
            GetRequest().Send(MessageType.CG_KUANGZHAN2_SERCH, null);
        }

        /// <param name="kuang">矿山采矿点</param>
        public void Zhangling(VoKuangzhanKuang kuang)
        {
            // The request carries the region server id first and the mine id second.
            List<object> data = new List<object>();
            data.Add(kuang.idServerQu);
            data.Add(kuang.id);
            GetRequest().Send(MessageType.CG_KUANGZHAN2_ZHANLING, data);
        }


        /// <summary>
        /// Runs only when AutoKuangzhang is set. It stops if stamina is used up, a mine is already
        /// held, the region type is not in KuangType, or the region color is below KuangColor.
        /// Otherwise it claims the first mine whose ownerId is 0.
        /// </summary>
        public void DoZhangling()
        {
            if (!GetDC().GetCfg().AutoKuangzhang) return;
            Enter();
            Sleep(1200);
            if (GetDC().CurrentKuangzhan.tili <= 0) return;
            if (GetDC().MyKuangQu != null) return;
            Search();
            Sleep(1200);
            VoKuangzhanKuangqu vo = GetDC().CurrentKuangqu;
            bool type = false;
            for (int i = 0; i < GetDC().GetCfg().KuangType.Length; i++)
            {
                if (GetDC().GetCfg().KuangType[i] == vo.type) type = true;
            }
            if (!type) return;
            if (vo.color < GetDC().GetCfg().KuangColor) return;
            foreach (KeyValuePair<string, VoKuangzhanKuang> kv in vo.dicKuang)
            {
                if (kv.Value.ownerId == 0)
                {
                    Zhangling(kv.Value);
                    break;
                }
            }
        }

        public void OpenHusongliangcao()
        {
            GetRequest().Send(MessageType.CG_HU_SONG_LIANG_CAO_PANEL, null);
        }

        /// <summary>
        /// Skips when the option is off or an escort is already active. Otherwise it opens the
        /// panel and waits 800 ms for the counts. If any escorts remain, it starts one of type
        /// Liangcaotype.
        /// </summary>
        public void StartHusong()
        {
            if (!GetDC().GetCfg().AutoLiangcao) return;
            if (GetDC().CurrentHUSONG.MyHusong != null) return; 
            OpenHusongliangcao();
            Sleep(800);
            if (GetDC().CurrentHUSONG.leftCount <= 0) return;
            int type = GetDC().GetCfg().Liangcaotype;
            GetRequest().Send(MessageType.CG_HU_SONG_LINAG_CAO_START, type);
        }
    }
}
