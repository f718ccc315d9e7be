/*
 * Applies build-related server messages to the per-login building state. ProcessData records the
 * login and routes each message by type. The info message resets every building's id and level and
 * links each building to its build queue entry. A level-up reply starts an upgrade by pairing a
 * building with a queue entry and stamping its start time, and a fast-finish reply clears that
 * pairing. Buildings and queue entries are looked up in the DataCenter that BuildMgr fills
 * beforehand, and each successful change fires the refresh event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;
using End.EVTANIACore.NetService;

namespace End.EVTANIACore.HeroMgr
{
    public class BuildInfoHandler : BaseMgr, IResponseHandler
    {


        /// <summary>
        /// Uses independent if checks rather than else-if, but each type matches at most one
        /// branch. CurrentLoginData is set first so that GetDC inside the handlers resolves to this
        /// login.
        /// </summary>
        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            CurrentLoginData = loginData;
            if (type == MessageType.GC_BUILD_INFO)//建筑信息，包括已经建造的
            {
                ProcessBuildInfo(loginData, type, data);
            }
            if (type == MessageType.GC_BUILD_LEVEL_UP)// response for upgrade
            {
                ProcessBuildLevelUp(loginData, type, data);
            }
            if (type == MessageType.GC_BUILD_SUCCESS)//build or upgrade success on server
            {
                ProcessBuildLevelUpSuccess(loginData, type, data);
            }
            if (type == MessageType.GC_BUILD_GENERATE)//resource increase success on server
            {
                ProcessBuildGenerate(loginData, type, data);
            }
            if (type == MessageType.GC_BUILD_FAST)
            {
                ProcessBuildFast(loginData, type, data);
            }
        }

        /// <summary>
        /// data holds a success flag, the building's new id and the queue key. On success it
        /// fetches the building by id minus one and re-inits it with the new id at level 0. It then
        /// clears the link in both directions, from building to queue and from queue to building,
        /// so the entry no longer holds a building. Other flags change nothing.
        /// </summary>
        private void ProcessBuildFast(LoginData loginData, int type, List<object> data)
        {
            int b = Convert.ToInt32(data[0]);
            int id = Convert.ToInt32(data[1]);
            string blid = data[2].ToString();


            if (b == 1)
            {
                Building building = GetDC().GetBuildingByID(id - 1);
                building.InitData(id, 0);
                building.BuildList = null;
                GetDC().GetVoBuildList(blid).building = null;
                GMEventCenter.OnRefreshBuilding(loginData);
                ShowLog("建筑【" + building.buildInfo.name + "】升级成功！ lv:" + building.buildInfo.level);

            }

        }

        private void ProcessBuildGenerate(LoginData loginData, int type, List<object> data)
        {
            int res = Convert.ToInt32(data[0]);
        }
        private void ProcessBuildLevelUpSuccess(LoginData loginData, int type, List<object> data)
        {
            int res = Convert.ToInt32(data[0]);

            int buildingId = Convert.ToInt32(data[1]);
        }
        /// <summary>
        /// data holds a status, the building id, its target level and the queue key in positions 0
        /// to 3. On success the building and the queue entry point at each other, and the entry's
        /// createTime records when the upgrade started locally. On failure only a log line is
        /// written.
        /// </summary>
        private void ProcessBuildLevelUp(LoginData loginData, int type, List<object> data)
        {
            int s = Convert.ToInt32(data[0]);

            int buildNeibianId = Convert.ToInt32(data[1]);
            int buildLevel = Convert.ToInt32(data[2]);

           
            if (s == 1)//升级成功
            {
                Building building = DataCenter.GetCenter(loginData).GetBuildingByID(buildNeibianId);
                building.InitData(buildNeibianId, buildLevel);

                VoBuildList vbl = DataCenter.GetCenter(loginData).GetVoBuildList(data[3].ToString());
                building.VoBuildListKey = data[3].ToString();
                vbl.building = building;
                vbl.createTime = DateTime.Now;

                building.BuildList = vbl;
                

                GMEventCenter.OnRefreshBuilding(loginData);
                ShowLog("正在升级建筑【" + building.buildInfo.name + " lv:" + building.buildInfo.level + "】  " + building.buildInfo.time + "秒");

            }
            else
            {
                logger.Info("升级失败！");
            }
        }

        /// <summary>
        /// data[0] is a list of [building id, level, queue key] entries, and data[1] is an optional
        /// count that defaults to 0. Each building id is mapped to its point through the building
        /// table, and the existing Building under that point is re-initialised. A point with no
        /// entry in CurrentBuilding throws KeyNotFoundException.
        /// </summary>
        private void ProcessBuildInfo(LoginData loginData, int type, List<object> data)
        {
            
            ArrayList arr = (ArrayList)data[0];
            int kaixiangeshu = 0;
            if (data.Count > 1)
            {
                kaixiangeshu = Convert.ToInt32(data[1]);
            }
            // Starts at -1 because the loop pre-increments before each check, so the first element
            // read is index 0.
            int index = -1;


            Dictionary<string, Building> curBuildings = DataCenter.GetCenter(loginData).CurrentBuilding;
            while ((++index) < arr.Count)
            {

                ArrayList arrElement = (ArrayList)arr[index];
                BuildInfo bi = new BuildInfo();
                Int64 buildingID = Convert.ToInt64(arrElement[0]);
                int point = GetPoint(buildingID);
                int level = Convert.ToInt32(arrElement[1]);
                String lstid = arrElement[2].ToString();
                Building buildElement = curBuildings[point + ""];
                buildElement.InitData((int)buildingID, level);
                // A key of "0" or an empty key means the building is in no queue. Only real keys
                // are linked, and only when the queue entry exists.
                if (!String.IsNullOrEmpty(lstid) && !"0".Equals(lstid))
                {
                    VoBuildList bl = DataCenter.GetCenter(loginData).GetVoBuildList(lstid);
                    if (bl != null)
                    {
                        buildElement.BuildList = bl;
                        bl.building = buildElement;
                        bl.createTime = DateTime.Now;
                        buildElement.VoBuildListKey = lstid;
                    }
                }
            }
            // With a count below 2, the queue entry keyed "2" is marked not bought. For example, a
            // reply with no data[1] gives 0 and clears it.
            if (kaixiangeshu < 2)
            {
                DataCenter.GetCenter(loginData).GetVoBuildList("2").isBuy = false;
            }

            GMEventCenter.OnRefreshBuilding(loginData);
        }

        /// <summary>
        /// Returns the POINT column of the building table row for this id. ProcessBuildInfo uses
        /// this value, as text, as the key into CurrentBuilding.
        /// </summary>
        private int GetPoint(Int64 id)
        {
            List<Object> builds = ResManager.GetDataByKey(BuildInfo.TB_NAME, id.ToString());
            return Convert.ToInt32(builds[BuildInfo.POINT]);
        }


    }
}
