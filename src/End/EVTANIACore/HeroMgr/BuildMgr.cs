/*
 * Sets up and drives buildings for the current login. InitBuildData creates one Building per row
 * of the building-number table at level 0 and registers it under the row key. InitBuildListData
 * registers one queue entry per row of the build-list table. The two request methods send upgrade
 * and fast-finish messages, whose replies BuildInfoHandler applies. Both init methods must run
 * before build messages arrive, because the handler looks these objects up by key.
 */
using System;
using System.Collections.Generic;
using End.EVTANIACore.NetService;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;

namespace End.EVTANIACore.HeroMgr
{
    public class BuildMgr :BaseMgr
    {
        public void InitBuildData()
        {
            // Returns without building anything when no DataCenter exists yet for this login.
            if (DataCenter.GetCenter(CurrentLoginData) == null) return;

            Building building;


            Dictionary<string, List<object>> dict = ResManager.GetDBByName(DBRes.TB_BuildBianHao).Data;
            foreach (KeyValuePair<string, List<object>> pair in dict)//Building
            {
                building = new Building(Convert.ToInt32(pair.Key));
                string lv = pair.Value[2].ToString();
                String[] buildLevelNeeded = lv.Split('_');
                // Column 0 gives the building's id, which starts at level 0; the server's info
                // message later sets real levels.
                building.InitData(Convert.ToInt32(pair.Value[0]), 0);
                building.buildInfo.name = pair.Value[1].ToString();

                DataCenter.GetCenter(CurrentLoginData).AddBuilding(pair.Key, building);
            }
        }


        public void InitBuildListData()
        {
            Dictionary<string, List<object>> dict = ResManager.GetDBByName(DBRes.TB_BuildList).Data;

            foreach (KeyValuePair<string, List<object>> pair in dict)
            {
                VoBuildList vob = new VoBuildList();
                vob.InitStaticData(Convert.ToInt32(pair.Key));
                DataCenter.GetCenter(CurrentLoginData).AddBuildingList(pair.Key, vob);
            }
        }

        public void BuildLevelUp(int id)
        {
            logger.Info("build leavelup : "+ id);
            RequestManager.GetRequest(this.CurrentLoginData).Send(MessageType.CG_BUILD_LEVEL_UP, id);
        }
        /// <summary>
        /// Sends a two-item list: the building id followed by 0.
        /// </summary>
        public void BuildFast(int id)
        {
            
            List<Object> l = new List<object>();
            l.Add(id);
            l.Add(0);
           
            RequestManager.GetRequest(this.CurrentLoginData).Send(MessageType.CG_BUILD_FAST, l);
        }

        
    }
}
