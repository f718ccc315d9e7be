/*
 * Stores treasure-map state from server replies in GetDC().CurrentMojin, which MojinMgr.GoStep
 * reads. Two messages fill it. The entry check gives the city, whether the map may be entered, and
 * the time left. The map reply gives the current point, steps left and the map's points. Go, box,
 * fly, step and award replies are accepted but change nothing.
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
    public class MojinHandler:BaseMgr,IResponseHandler
    {
        /// <summary>
        /// Unlisted message types are ignored.
        /// </summary>
        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            if (type == MessageType.GC_MOJIN_ENTER_YITONG)
            {
                MojinEnterYitongProcess(loginData, type, data);
            }
            else if (type == MessageType.GC_MOJIN_ENTER_MAP)
            {
                MojinEnterMapProcess(loginData, type, data);
            }
            else if (type == MessageType.GC_MOJIN_GENERAL_GO)
            {
                MojinGoProcess(loginData, type, data);
            }
            else if (type == MessageType.GC_MOJIN_OPEN_BOX)
            {
                MojinOpenBoxProcess(loginData, type, data);
            }
            else if (type == MessageType.GC_MOJIN_FLY)
            {
                MojinFlyProcess(loginData, type, data);
            }
            else if (type == MessageType.GC_MOJIN_GET_PACE)
            {
                MojinGetPaceProcess(loginData, type, data);
            }
            else if (type == MessageType.GC_MOJIN_GET_AWARD)
            {
                MojinGetAwardProcess(loginData, type, data);
            }

        }

        private void MojinGetAwardProcess(LoginData loginData, int type, List<object> data)
        {
           
        }

        private void MojinGetPaceProcess(LoginData loginData, int type, List<object> data)
        {
            
        }

        private void MojinFlyProcess(LoginData loginData, int type, List<object> data)
        {
            
        }

        private void MojinOpenBoxProcess(LoginData loginData, int type, List<object> data)
        {
            
        }

        private void MojinGoProcess(LoginData loginData, int type, List<object> data)
        {
        }

        private void MojinEnterYitongProcess(LoginData loginData, int type, List<object> data)
        {
            Model_mojin mojin = GetDC().CurrentMojin;
            mojin.cityId = Convert.ToInt32(data[0]);
            // GoStep stops on any cango value other than 0.
            mojin.cango = Convert.ToInt32(data[1]);//0：能走摸金了  1：今天已经进入过   
            mojin.leftTime = Convert.ToInt32(data[2]);
            
        }

        /// <summary>
        /// Map reply by position: 0 is the award key, 1 the current point, 2 the steps left, 3 the
        /// time left, 4 the best award, and 5 the list of points.
        /// </summary>
        private void MojinEnterMapProcess(LoginData loginData, int type, List<object> data)
        {
            Model_mojin mojin = GetDC().CurrentMojin;
            mojin.awardKey = Convert.ToInt32(data[0]);
            mojin.curId = Convert.ToInt32(data[1]);
            mojin.pace = Convert.ToInt32(data[2]);
            mojin.leftTime = Convert.ToInt32(data[3]);
            mojin.bestAward = Convert.ToInt32(data[4]);
            ArrayList list = (ArrayList)data[5];
            // The dictionary is replaced on each reply and keyed by the first element of each
            // point. A repeated key keeps its first entry. The whole entry is stored as the value,
            // so GoStep can read the point type from element 1.
            mojin.shijianDic = new Dictionary<int, ArrayList>();
            for (int i = 0; i < list.Count; i++)
            {
                ArrayList m = (ArrayList)list[i];
                int key = Convert.ToInt32(m[0]);
                Console.WriteLine(m[0]+":"+m[1]);
                if(!mojin.shijianDic.ContainsKey(key))
                    mojin.shijianDic.Add(key,m);
            }

        }
    }
}
