/*
 * 地图上的将领：按寻路得到的城市逐站前进。每走一站向服务器同步(CG_WORLDMAP_MOVE_TONGBU)，
 * 服务器回 GC_WORLDMAP_MOVE_TONGBU 为 1 时再走下一站；到达目标城市后回调。
 */
using System;
using System.Collections;
using End.EVTANIACore.NetService;
using End.EVTANIACore.WorldMgr;

namespace End.EVTANIACore.Model
{
    public class MapGeneral
    {
        public JiangLingInfo jiangling;
        public DateTime lastTime;
        private ArrayList path;
        private int stepCity;
        private Action<ActionData> targetAction;

        public MapGeneral(JiangLingInfo jl)
        {
            jiangling = jl;
        }

        public void SetPath(ArrayList nodes, bool running)
        {
            lock (this)
            {
                path = nodes == null ? null : new ArrayList(nodes);
                stepCity = 0;
                jiangling.isRunning = running && path != null;
            }
        }

        public void DealPath(LoginData loginData, Action<ActionData> action = null)
        {
            bool arrive = false;
            lock (this)
            {
                if (action != null && !action.Equals(new Action<ActionData>(OnTargetAction)))
                {
                    targetAction = action;
                }
                if (stepCity > 0 && path != null)
                {
                    jiangling.cityId = stepCity;
                }
                stepCity = 0;
                while (path != null && path.Count > 0 && Convert.ToInt32(path[0]) == jiangling.cityId)
                {
                    path.RemoveAt(0);
                }
                if (path != null && path.Count > 0)
                {
                    stepCity = Convert.ToInt32(path[0]);
                    jiangling.isRunning = true;
                    new WorldMapMgr { CurrentLoginData = loginData }.SendCityToServer(jiangling.idServer, stepCity);
                    return;
                }
                jiangling.isRunning = false;
                path = null;
                arrive = jiangling.cityId == jiangling.targetCity;
            }
            if (arrive)
            {
                OnTargetAction(new ActionData { CurrentLoginData = loginData, Data = this });
            }
        }

        /// <summary>
        /// 到达目标城市：执行 MoveToCity 时给的回调
        /// </summary>
        public void OnTargetAction(ActionData ad)
        {
            Action<ActionData> act = targetAction;
            targetAction = null;
            if (act != null)
            {
                act(ad);
            }
        }
    }
}
