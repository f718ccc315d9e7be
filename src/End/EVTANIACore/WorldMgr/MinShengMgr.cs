/*
 * Picks a pending civil or bandit event, assigns it the first idle general, moves that general to
 * the event's city, and finishes the event in a callback once the move completes. DoMinSheng and
 * DoMinShengJiaofei both use GetMinsheng to choose an event; they differ in the callback.
 * ProcessCity opens the event and claims its reward, while ProcessCityJiaofei opens it and then
 * starts a battle. The general's isBusy flag is set before the move and cleared on each return
 * path of the callbacks. Between steps, Sleep gives the handlers time to update shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;
using End.EVTANIACore.HeroMgr;
using End.EVTANIACore.NetService;

namespace End.EVTANIACore.WorldMgr
{
    public class MinShengMgr:BaseMgr
    {
        /// <summary>
        /// Used to choose at random among the eligible events.
        /// </summary>
        private Random rd = new Random();

        public MinShengMgr(LoginData loginData)
        {
            this.CurrentLoginData = loginData;
        }

        /// <summary>
        /// 随机取一件民生
        /// </summary>
        /// <param name="type">0:城市 1：野外</param>
        private Vo_minsheng GetMinsheng(int type = 0)
        {
            // Type 1 draws candidates from the Vo_minsheng entries of YewaiBossData and skips
            // VoYewaiBoss placeholders. Type 0 uses MingShengData.
            List<Vo_minsheng> list = GetDC().MingShengData;
            if (type == 1)
            {
                list = new List<Vo_minsheng>();
                foreach (MSBase vo in GetDC().YewaiBossData)
                {
                    if (vo is Vo_minsheng) list.Add(vo as Vo_minsheng);
                }
            }
            if (list == null || list.Count == 0)
            {
                Console.WriteLine("no minsheng ....");
                return null;
            }
            List<Vo_minsheng> have = new List<Vo_minsheng>();
            foreach (Vo_minsheng vo in list)
            {
                // An event qualifies only while its city still has a marker. Bandit picks also
                // need type 5 or 8; city picks need a type other than 7 and a city at peace.
                if (GetDC().GetCityByID(vo.cityId).cityVo.voMinsheng != null)
                {
                    if (type == 1)
                    {
                        if (vo.type == 5 || vo.type == 8)
                            have.Add(vo);
                    }
                    else if (type == 0)
                    {
                        if ((vo.type != 7) && (GetDC().GetCityByID(vo.cityId).cityVo.status == EnumCityStatus.PEACE))
                            have.Add(vo);
                    }
                }
            }
            //加上只出现在每位君主出现的民生
            if (type == 0)
            {
                // Once-only events are added without the marker or peace checks.
                foreach (Vo_minsheng vo in GetDC().MingShengDataOnce)
                {
                    have.Add(vo);
                }
            }
            if (have == null || have.Count <= 0)
            {
                Console.WriteLine(" 没有 民生");
                return null;
            }
            // Drops events tried within the last 5 minutes and events whose city is not of the
            // hero's country; the country check also applies to once-only events. i is stepped
            // back after each removal so the next entry is not skipped.
            for (int i = 0; i < have.Count; i++)
            {
                if ((DateTime.Now - have[i].lastMinsheng).TotalMinutes <= 5 ||
                    (GetDC().GetCityByID(have[i].cityId).cityVo.country != GetDC().CurrentHero.country))
                {
                    have.RemoveAt(i);
                    i--;
                }
            }
            if (have == null || have.Count <= 0)
            {
                Console.WriteLine(" 没有 民生");
                return null;
            }
            // lastMinsheng is stamped at selection time. An event that was picked stays filtered
            // out until more than 5 minutes have passed, even if the attempt fails.
            Vo_minsheng vv = have[rd.Next(0, have.Count)];
            vv.lastMinsheng = DateTime.Now;
            return vv;
        }

        public void DoMinSheng()
        {
            Vo_minsheng vo = GetMinsheng();
            if (vo == null) 
            {
                Console.WriteLine(" 没有 民生");
                return;
            }
            // Only the first general returned by GetCanUseJiangling is used. It is marked busy
            // before the move, and the callback clears the flag.
            JiangLingMgr jm = new JiangLingMgr(this.CurrentLoginData);
            List<MapGeneral> jiangling = jm.GetCanUseJiangling();
            if (jiangling == null || jiangling.Count == 0)
            {
                this.logger.Info("暂时没有空闲将领处理该民生");
                return;
            }
            JiangLingInfo ji = jiangling[0].jiangling;
            ji.isBusy = true;
            logger.Info("准备民生 "+vo.serverId+" id:"+vo.id);
            ShowLog(ji.ShowName + "准备处理民生[" + ConstData.GetCityName(vo.cityId)+" > "+ConstData.GetTitle(vo.type2,"装备")+"]....");
            // MoveToCity runs ProcessCity when the move finishes. Its ActionData carries the
            // MapGeneral whose cityId is used to find the event again.
            new WorldMapMgr { CurrentLoginData = this.CurrentLoginData }.MoveToCity(ji.idServer, vo.cityId, new Action<ActionData>(this.ProcessCity));
        }

        /// <summary>
        /// 做剿匪
        /// </summary>
        public void DoMinShengJiaofei()
        {
            // Follows the same flow as DoMinSheng, but chooses a bandit event and finishes in
            // ProcessCityJiaofei.
            Vo_minsheng vo = GetMinsheng(1);
            if (vo == null) 
            {
                Console.WriteLine(" 没有 民生   剿匪");
                return;
            }
            JiangLingMgr jm = new JiangLingMgr(this.CurrentLoginData);
            List<MapGeneral> jiangling = jm.GetCanUseJiangling();
            if (jiangling == null || jiangling.Count == 0)
            {
                this.logger.Info("暂时没有空闲将领处理该民生");
                return;
            }
            JiangLingInfo ji = jiangling[0].jiangling;
            ji.isBusy = true;
            logger.Info("准备剿匪 " + vo.serverId + " id:" + vo.id);
            ShowLog(ji.ShowName + "准备剿匪[" + ConstData.GetCityName(vo.cityId) + "]....");
            new WorldMapMgr { CurrentLoginData = this.CurrentLoginData }.MoveToCity(ji.idServer, vo.cityId, new Action<ActionData>(this.ProcessCityJiaofei));
        }

        private void ProcessCityJiaofei(ActionData ad)
        {
            LoginData loginData = ad.CurrentLoginData;
            JiangLingInfo ji = ((MapGeneral)ad.Data).jiangling;
            // The event is looked up again by the general's current city. If none is found there,
            // the general is freed and nothing is sent.
            Vo_minsheng vo = GetDC().GetMinshengJiaofeiByCityID(ji.cityId);
            if (vo == null)
            {
                ji.isBusy = false;
                return;
            }
            int times = 0;
            // Polls every 1.1 s, at most 20 times, for the general to stop moving, then goes on
            // either way.
            while (ji.isRunning)
            {
                times++;
                if (times > 20)
                {
                    break;
                }
                Sleep(1100);
            }
            List<object> param = new List<object>();
            param.Add(vo.serverId);
            // Event types 3 and 6 are opened with option 2; all other types use 1.
            if ((vo.type == 3) || (vo.type == 6))
            {
                param.Add(2);
            }
            else
            {
                param.Add(1);
            }
            Sleep(1800);
            GetRequest().Send(MessageType.CG_MINSHENG_OPEN_SHIJIAN, param);
            Sleep(2800);
            // The same list is reused. It is cleared and refilled with 0 and WORLD_MAP for the map
            // change, and the centering request is sent with those same values.
            param.Clear();
            param.Add(0);
            param.Add(EnumMapId.WORLD_MAP);
            GetRequest().Send(MessageType.CG_MAP_CHANGE, param);
            Sleep(800);
            GetRequest().Send(MessageType.CG_WORLDMAP_CENTER, param);
            param.Clear();
            Sleep(1200);
            times = 0;
            bool toConfig = true;
            // Waits until a fight is active and the fight formation has entries, polling every
            // 1100 ms up to 40 times. On timeout the general is freed and no battle is
            // started.
            while (((this.GetDC().FightM == null) || !this.GetDC().FightM.isFighting) || (this.GetDC().GetFightZheng().dic.Count <= 0))
            {
                Sleep(1100);
                times++;
                if (times > 40)
                {
                    toConfig = false;
                    break;
                }
            }
            if (!toConfig)
            {
                ji.isBusy = false;
            }
            else
            {
                // Starts the battle with the current fight type and formation, then frees the
                // general.
                param.Clear();
                param.Add(this.GetDC().FightM.fightType);
                List<object> zhengxing = this.GetDC().GetZhengxing();
                param.Add(zhengxing);
                GetRequest().Send(MessageType.CG_FIGHT_KAI_ZHAN, param);
                ji.isBusy = false;
            }
        }

        /// <summary>
        /// Claims the reward right after opening the event. The open request is sent first,
        /// followed by a 1.2 s wait. The claim then goes out with 2 inserted after the server id,
        /// giving [id, 2, option], and a delete request follows.
        /// </summary>
        private void ProcessCity(ActionData ad)
        {
            LoginData loginData = ad.CurrentLoginData;
            JiangLingInfo jy = ((MapGeneral)ad.Data).jiangling;
            Vo_minsheng vo = GetDC().GetMinshengByCityID(jy.cityId);
            if (vo == null)
            {
                jy.isBusy = false;
                return;
            }
            int times = 0;
            while (jy.isRunning)
            {
                times++;
                if (times > 20)
                {
                    break;
                }
                Sleep(1100);
            }
            List<object> param = new List<object>();
            param.Add(vo.serverId);
            if ((vo.type == 3) || (vo.type == 6))
            {
                param.Add(2);
            }
            else
            {
                param.Add(1);
            }
            GetRequest().Send(MessageType.CG_MINSHENG_OPEN_SHIJIAN, param);
            Sleep(1200);
            param.Insert(1, 2);
            GetRequest().Send(MessageType.CG_MINSHENG_LINGQU_JIANGLI, param);
            Sleep(300);
            param.Clear();
            param.Add(vo.serverId);
            GetRequest().Send(MessageType.CG_MINSHENG_DELETE, param);
            // The handler sets status 2 only on a successful claim. Only then is the marker
            // removed and the status reset to 0. If that reply has not arrived within the 300 ms
            // wait, the marker stays.
            if (GetDC().CurrentMinshengStatus == 2)
            {
                this.GetDC().GetCityByID(vo.cityId).RemoveShijian();
                this.GetDC().CurrentMinshengStatus = 0;
            }
            jy.isBusy = false;
        }
    }
}
