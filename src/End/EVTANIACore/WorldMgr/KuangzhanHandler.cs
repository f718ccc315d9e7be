/*
 * Applies server replies about mine battles and grain escorts to the shared state returned by
 * GetDC(), so that KuangzhanMgr, which sends a request and then sleeps, can read the result
 * afterwards. ProcessData routes each message type to one private method, and each method reads
 * its fields by fixed position from the data list. Mine state comes in pairs: CurrentKuangqu is
 * the region last viewed, and MyKuangQu is set to it whenever one of its mines is owned by
 * CurrentHero. MyKuangQu is cleared when the server reports the hero no longer holds a mine.
 * Escort state lives in CurrentHUSONG, where a non-null MyHusong marks an escort in progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;
using End.EVTANIACore.HeroMgr;
using End.EVTANIACore.NetService;

namespace End.EVTANIACore.WorldMgr
{
    public class KuangzhanHandler:BaseMgr,IResponseHandler
    {
        /// <summary>
        /// Dispatches on the message type and passes the raw list on unchanged. Types not listed
        /// here are ignored without error.
        /// </summary>
        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            if (type == MessageType.GC_KUANGZHAN2_ENTER)
            {
                ProcessEnter(loginData, type, data);
            }
            else if (type == MessageType.GC_KUANGZHAN2_SERCH)
            {
                ProcessSearch(loginData, type, data);
            }
            else if (type == MessageType.GC_KUANGZHAN2_KUANGQU_INFO)
            {
                ProcessKuangquInfo(loginData, type, data);
            }
            else if (type == MessageType.GC_KUANGZHAN2_ZHANLING)
            {
                ProcessZhangling(loginData, type, data);
            }
            else if (type == MessageType.GC_KUANGZHAN2_TILI_UPDATE)
            {
                ProcessTiliUpdate(loginData, type, data);
            }
            else if (type == MessageType.GC_KUANGZHAN2_KUANG_INFO_UPDATE)
            {
                ProcessKuangUpdate(loginData, type, data);
            }
            else if (type == MessageType.GC_HU_SONG_LIANG_CAO_PANEL)
            {
                ProcessLCPanel(loginData, type, data);
            }
            else if (type == MessageType.GC_HU_SONG_LIANG_CAO_TIME_UP)
            {
                ProcessLiangcaoTimeup(loginData, type, data);
            }
            else if (type == MessageType.GC_HU_SONG_LINAG_CAO_START)
            {
                ProcessLiangcaoStart(loginData, type, data);
            }
            else if (type == MessageType.GC_HU_SONG_LINAG_CAO_TIMES)
            {
                ProcessLiangcaoTimes(loginData, type, data);
            }
            else if (type == MessageType.GC_HU_SONG_LINAG_CAO_COMPLETE)
            {
                ProcessLiangcaoComplete(loginData, type, data);
            }
            else if (type == MessageType.GC_HU_SONG_LING_CAO_TIPS)
            {
                ProcessLiangcaoTips(loginData, type, data); 
            }
        }

        

        /// <summary>
        /// Accepts the escort tips message and changes no state.
        /// </summary>
        private void ProcessLiangcaoTips(LoginData loginData, int type, List<object> data)
        {
            
        }

        private void ProcessLiangcaoComplete(LoginData loginData, int type, List<object> data)
        {
            ShowLog("护送粮草完成.");
            // Clearing MyHusong lets StartHusong send a new escort request on its next call.
            GetDC().CurrentHUSONG.MyHusong = null;
        }

        private void ProcessLiangcaoTimes(LoginData loginData, int type, List<object> data)
        {
            // data[0] is the number of escorts left. StartHusong stops when this value is zero or
            // below.
            GetDC().CurrentHUSONG.leftCount = Convert.ToInt32(data[0]);
        }

        private void ProcessLiangcaoStart(LoginData loginData, int type, List<object> data)
        {
            ShowLog("开始护送粮草.....");
        }

        private void ProcessLiangcaoTimeup(LoginData loginData, int type, List<object> data)
        {
            // A timed-out escort is handled like a completed one: MyHusong is cleared so a new
            // escort can start.
            GetDC().CurrentHUSONG.MyHusong = null;
        }

        /// <summary>
        /// Rebuilds escort state from the panel reply. The raw list is kept, the escort list and
        /// MyHusong are reset, and each entry of data[7] becomes a VoHuSongLiangCao. The entry
        /// whose id equals CurrentHero.id becomes MyHusong. The list is created on the first entry,
        /// so an empty data[7] leaves list null rather than empty.
        /// </summary>
        private void ProcessLCPanel(LoginData loginData, int type, List<object> data)
        {
            GetDC().CurrentHUSONG.getTime = DateTime.Now;
            GetDC().CurrentHUSONG.data = data;
            GetDC().CurrentHUSONG.list = null;
            GetDC().CurrentHUSONG.MyHusong = null;
            ArrayList list = (ArrayList)data[7];
            for (int i = 0; i < list.Count; i++)
            {
                VoHuSongLiangCao vo = new VoHuSongLiangCao((ArrayList)list[i]);
                if (GetDC().CurrentHUSONG.list == null) GetDC().CurrentHUSONG.list = new List<VoHuSongLiangCao>();
                if (vo.id == GetDC().CurrentHero.id) GetDC().CurrentHUSONG.MyHusong = vo;
                GetDC().CurrentHUSONG.list.Add(vo);
            }
        }


        /// <summary>
        /// Fields by position: 0 is the region server id, 1 the owner name, 2 the country, 3 the
        /// mine key, 4 the occupation time, 5 the owner id, and 6 the fighting flag, where 1 means
        /// true.
        /// </summary>
        private void ProcessKuangUpdate(LoginData loginData, int type, List<object> data)
        {
            VoKuangzhanKuangqu kq = GetDC().MyKuangQu;
            // Checks whether the hero has lost a mine: the hero owned the mine with this key in
            // MyKuangQu, and the new owner id differs. Example: hero id 42 owns key "3" and an
            // update arrives with data[5]=77. The end message is logged and MyKuangQu becomes
            // null.
            if (kq != null && kq.idServer == Convert.ToInt64(data[0]) && kq.dicKuang[data[3].ToString()].ownerId == GetDC().CurrentHero.id
                && GetDC().CurrentHero.id != Convert.ToInt64(data[5]))
            {
                ShowLog("占矿结束");
                GetDC().MyKuangQu = null;
            }
            VoKuangzhanKuangqu vo = GetDC().CurrentKuangqu;
            // Updates the cached region only when the update belongs to it. If the hero is the new
            // owner, the region becomes MyKuangQu, and DoZhangling then stops searching.
            if (vo.idServer == Convert.ToInt64(data[0]))
            {
                VoKuangzhanKuang kuang = vo.dicKuang[data[3].ToString()];
                kuang.ownerName = data[1].ToString();
                kuang.ownerId = Convert.ToInt64(data[5]);
                kuang.country = Convert.ToInt32(data[2]);
                kuang.timeZhangling = Convert.ToInt32(data[4]);
                kuang.isFighting = Convert.ToInt32(data[6]) == 1;
                if (kuang.ownerId == GetDC().CurrentHero.id)
                    GetDC().MyKuangQu = vo;
            }
        }

        private void ProcessTiliUpdate(LoginData loginData, int type, List<object> data)
        {
            // tili is the stamina DoZhangling checks before it searches. A value of zero or less
            // stops it.
            GetDC().CurrentKuangzhan.tili = Convert.ToInt32(data[0]);
        }

        private void ProcessZhangling(LoginData loginData, int type, List<object> data)
        {
            // data[0] is a status code. Statuses 2 and 4 both count as success and carry the new
            // search cost in data[1]. Statuses 1, 3, 5 and 6 only log a reason, and any other
            // value is silent.
            int status = Convert.ToInt32(data[0]);
            if (status == 4 || status == 2)
            {
                ShowLog("占矿成功！");
                GetDC().CurrentKuangzhan.costSerch = Convert.ToInt32(data[1]);
            }
            else if (status == 1) ShowLog("此矿已达抢劫次数上限");
            else if (status == 3) ShowLog("此矿区已不存在");
            else if (status == 5) ShowLog("本国玩家资源矿,不能抢夺");
            else if (status == 6) ShowLog("此资源正在被其他人抢夺");
        }

        

        /// <summary>
        /// Entry reply: data[0]==1 means a mine is held, data[1] is the searched region id, and
        /// data[2] is the search cost. When no mine is held, MyKuangQu is cleared, so DoZhangling,
        /// which calls Enter and waits, goes on to search.
        /// </summary>
        private void ProcessEnter(LoginData loginData, int type, List<object> data)
        {
            GetDC().CurrentKuangzhan.isHaveKuang = Convert.ToInt32(data[0]) == 1;
            GetDC().CurrentKuangzhan.idSerchedKuangqu = Convert.ToInt64(data[1]);
            GetDC().CurrentKuangzhan.costSerch = Convert.ToInt32(data[2]);
            if (!GetDC().CurrentKuangzhan.isHaveKuang) GetDC().MyKuangQu = null;
        }

        
        private void ProcessSearch(LoginData loginData, int type, List<object> data)
        {
            // Only the cost in data[1] is kept. The region itself arrives in a separate
            // region-info message.
            GetDC().CurrentKuangzhan.costSerch = Convert.ToInt32(data[1]);
        }

        /// <summary>
        /// Builds a new region from the info reply: data[0] is the server id, data[1] the stamina,
        /// data[2] the remaining time, data[3] the id, and data[4] the mine list handed to
        /// SetKuangData.
        /// </summary>
        private void ProcessKuangquInfo(LoginData loginData, int type, List<object> data)
        {
            GetDC().CurrentKuangzhan.tili = Convert.ToInt32(data[1]);
            VoKuangzhanKuangqu vo = new VoKuangzhanKuangqu();
            vo.idServer = Convert.ToInt64(data[0]);
            vo.id = Convert.ToInt32(data[3]);
            int lefttime = Convert.ToInt32(data[2]);
            // A remaining time of 0 stays 0. Otherwise lefttime is totalTime minus the value
            // received; for example, totalTime 3600 and 600 received gives 3000.
            vo.lefttime = lefttime == 0 ? 0 : vo.totalTime - lefttime;
            vo.SetKuangData((ArrayList)data[4]);
            // The new region replaces CurrentKuangqu before the owner scan, so a MyKuangQu set
            // here refers to that same object. This method never clears MyKuangQu, so an earlier
            // value stays when the hero owns no mine in the new region.
            GetDC().CurrentKuangqu = vo;
            if (vo.dicKuang != null)
            {
                foreach (KeyValuePair<string, VoKuangzhanKuang> kv in vo.dicKuang)
                {
                    if (kv.Value.ownerId == GetDC().CurrentHero.id) GetDC().MyKuangQu = vo;
                }
            }

        }
    }
}
