/*
 * Keeps the client's lists of civil events and field bandit events in step with the server, and
 * sets or removes each event's marker on its City. MinShengInit removes every city marker, then
 * rebuilds MingShengData, MingShengDataOnce and the bandit entries of YewaiBossData from the
 * server list. Later messages remove markers, update counts or record status.
 * CurrentMinshengStatus is the value MinShengMgr.ProcessCity reads after claiming a reward: 1
 * after an event is opened, 2 after a reward succeeds.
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
    public class MinShengHandler:BaseMgr,IResponseHandler
    {
        /// <summary>
        /// Unlisted message types are ignored.
        /// </summary>
        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            if (type == MessageType.GC_MINSHENG_INITDATA)
            {
                MinShengInit(loginData, type, data);
            }
            else if (type == MessageType.GC_MINSHENG_NEXT_TIME)
            {
                MinShengNextTime(loginData, type, data);
            }
            else if (type == MessageType.GC_MINSHENG_LINGQU_JIANGLI)
            {
                MinShengLingquProcess(loginData, type, data);
            }
            else if (type == MessageType.GC_MINSHENG_DELETE_SHIJIAN)
            {
                MinShengDelProcess(loginData, type, data);
            }
            else if (type == MessageType.GC_MINSHENG_OPEN_SHIJAIN)
            {
                MinShengOpenProcess(loginData, type, data);
            }
            else if (type == MessageType.GC_MINSHENG_DELETE_JIAOFEI)
            {
                JiaofeiDelProcess(loginData, type, data);
            }
                 

        }

        private void JiaofeiDelProcess(LoginData loginData, int type, List<object> data)
        {
           logger.Info("del jiaofei  ");
        }

        /// <summary>
        /// On status 1, CurrentMinshengStatus becomes 1. If data[2] reaches the first value of the
        /// TB_ParamList row with key 58, every marker of MingShengData is removed from its city.
        /// The list entries themselves are kept.
        /// </summary>
        private void MinShengOpenProcess(LoginData loginData, int type, List<object> data)
        {
            logger.Info("open minsheng....");
            int status = Convert.ToInt32(data[0]);
            List<object> param58 = ResManager.GetDataByKey(DBRes.TB_ParamList, String.Format("{0}",58));
            if (status == 1)
            {
                GetDC().CurrentMinshengStatus = 1;
                if (Convert.ToInt32(data[2]) >= Convert.ToInt32(param58[0]))
                {
                    for (int i = 0; i < GetDC().MingShengData.Count; i++)
                    {
                        Vo_minsheng vo = GetDC().MingShengData[i];
                        City city = GetDC().GetCityByID(vo.cityId);
                        city.RemoveShijian();
                    }
                }
            }
        }

        private void MinShengDelProcess(LoginData loginData, int type, List<object> data)
        {
            // data[0] is the event server id and data[1] a count. The matching event's city marker
            // is removed, and num is set on every entry of MingShengData, whether it matches or
            // not. No list entry is removed.
            long idServer = Convert.ToInt64(data[0]);
            int num = Convert.ToInt32(data[1]);
            for (int i = 0; i < GetDC().MingShengData.Count; i++)
            {
                Vo_minsheng vo = GetDC().MingShengData[i];
                if (vo.serverId == idServer)
                {
                    City city = GetDC().GetCityByID(vo.cityId);
                    city.RemoveShijian();
                }
                vo.num = num;
            }
        }

        private void MinShengLingquProcess(LoginData loginData, int type, List<object> data)
        {
            // Only status 1 changes state. CurrentMinshengStatus becomes 2, which tells
            // ProcessCity to remove the city marker. data[1] is the id passed to GetTitle, and
            // data[3] is the number shown after the x.
            int status = Convert.ToInt32(data[0]);
            if (status == 1) //成功
            {
               
                GetDC().CurrentMinshengStatus = 2;
                int id = Convert.ToInt32(data[1]);
                int num = Convert.ToInt32(data[2]);
                int lefttime = Convert.ToInt32(data[3]);
                int addTimes = Convert.ToInt32(data[5]);
                logger.Info("处理民生完成： id >" + num);
                ShowLog("处理民生成功！ " + ConstData.GetTitle(id, "装备")+" x"+lefttime);
            }
        }

        /// <summary>
        /// Full reset: the markers of both old lists and of the old bandit entries are removed
        /// before the lists are replaced. This way no city keeps a marker for an event the server
        /// no longer reports.
        /// </summary>
        private void MinShengInit(LoginData loginData, int type, List<object> data)
        {
            logger.Info("minshenginit");
            ArrayList list = (ArrayList)data[0];
            for (int i = 0; i < GetDC().MingShengData.Count; i++)
            {
                City c = GetDC().GetCityByID(GetDC().MingShengData[i].cityId);
                c.RemoveShijian();
            }
            for (int i = 0; i < GetDC().MingShengDataOnce.Count; i++)
            {
                City c = GetDC().GetCityByID(GetDC().MingShengDataOnce[i].cityId);
                c.RemoveShijian();
            }
            for (int i = 0; i < GetDC().YewaiBossData.Count; i++)
            {
                if (GetDC().YewaiBossData[i] is Vo_minsheng)
                {
                    City c = GetDC().GetCityByID(((Vo_minsheng)GetDC().YewaiBossData[i]).cityId);
                    c.RemoveShijian();
                }
            }
            GetDC().MingShengData = new List<Vo_minsheng>();
            GetDC().MingShengDataOnce = new List<Vo_minsheng>();
            for (int i = 0; i < list.Count; i++)
            {
                // Each entry holds, by position: 0 the server id, 1 the value passed to the
                // Vo_minsheng constructor, 2 the left time, 3 the city id, and 4 num.
                ArrayList al = (ArrayList)list[i];
                Vo_minsheng vo = new Vo_minsheng(Convert.ToInt32(al[1]));
                vo.serverId = Convert.ToInt64(al[0]);
                vo.leftTime = Convert.ToInt32(al[2]);
                vo.cityId = Convert.ToInt32(al[3]);
                vo.num = Convert.ToInt32(al[4]);
                City city = GetDC().GetCityByID(vo.cityId);
                // Types 5 and 8 go to the bandit list, type 7 goes to the once list, and every
                // other type goes to the world list. Every entry, whatever its type, then gets a
                // marker on its city.
                if ((vo.type == 5) || (vo.type == 8)) //野外
                {
                    List<MSBase> bossList = GetDC().YewaiBossData;
                    // Before AddYewaiBoss, the first Vo_minsheng of the same type is removed from
                    // the bandit list. VoYewaiBoss placeholders of that type stay in place.
                    for (int j = 0; j < bossList.Count; j++)
                    {
                        if ((bossList[j].type == vo.type) && (bossList[j] is Vo_minsheng))
                        {
                            bossList.RemoveAt(j);
                            j--;
                            break;
                        }
                    }
                    GetDC().AddYewaiBoss(vo);
                    logger.Info("野外boss>" + vo.serverId + ":" + vo.nameStr+":"+vo.num+":type:"+vo.type+" type2:"+vo.type2+
                        " lefttime:" + vo.leftTime + City.GetCityNameByID(vo.cityId)+":"+city.cityVo.country);

                }
                else if (vo.type == 7) //每次
                {
                    GetDC().AddMingShengOnce(vo);
                }
                else //世界
                {
                    GetDC().AddMingSheng(vo);
                }
                logger.Info("民生：" + vo.serverId + ":" + vo.nameStr + ":" + vo.num + ":type:" + vo.type + " type2:" + vo.type2 +
                        " lefttime:" + vo.leftTime + City.GetCityNameByID(vo.cityId)+":"+ city.cityVo.country);
                city.SetShijian(vo);
            }
        }

        /// <summary>
        /// For each entry, rt[0] is a type and rt[1] a refresh time. A VoYewaiBoss placeholder with
        /// that refresh time is appended for type 5 or 8 when YewaiBossData holds no Vo_minsheng of
        /// that type. Other types are ignored. A placeholder of the same type that already exists
        /// takes the new refresh time instead.
        /// </summary>
        private void MinShengNextTime(LoginData loginData, int type, List<object> data)
        {
            logger.Info("minsheng next times");
            ArrayList list = (ArrayList)data[0];
            for (int i = 0; i < list.Count; i++)
            {
                ArrayList rt = (ArrayList)list[i];
                int cityType = Convert.ToInt32(rt[0]);
                if ((cityType == 5) || (cityType == 8)) //野外
                {
                    bool found = false;
                    List<MSBase> bossList = GetDC().YewaiBossData;
                    for (int j = 0; j < bossList.Count; j++)
                    {
                        if ((bossList[j] is Vo_minsheng) && (bossList[j].type == cityType))
                        {
                            found = true;
                            break;
                        }
                        if ((bossList[j] is VoYewaiBoss) && (((VoYewaiBoss)bossList[j]).type == cityType))
                        {
                            bossList[j].leftTimeFresh = Convert.ToInt32(rt[1]);
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        VoYewaiBoss vo = new VoYewaiBoss();
                        vo.type = cityType;
                        vo.leftTimeFresh = Convert.ToInt32(rt[1]);
                        GetDC().YewaiBossData.Add(vo);
                    }
                }
            }
        }
    }
}
