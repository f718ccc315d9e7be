/*
 * 地图上的将领：按寻路得到的城市逐站前进。每走一站向服务器同步(CG_WORLDMAP_MOVE_TONGBU)，
 * 服务器回 GC_WORLDMAP_MOVE_TONGBU 为 1 时再走下一站；到达目标城市后回调 MoveToCity 给的 action。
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
        /// <summary>
        /// Remaining cities to visit: a copy of the pathfinding result, trimmed from the front as
        /// stops are reached. Null means there is no route.
        /// </summary>
        private ArrayList path;
        /// <summary>
        /// City of the step sent to the server and still awaiting confirmation; 0 means no step is
        /// in flight.
        /// </summary>
        private int stepCity;
        private Action<ActionData> targetAction;
        /// <summary>
        /// Login remembered when DealPath was called before any path existed; SetPath uses it to
        /// start the move.
        /// </summary>
        private LoginData pending;

        public MapGeneral(JiangLingInfo jl)
        {
            jiangling = jl;
        }

        public void SetPath(ArrayList nodes, bool running)
        {
            LoginData start;
            // Locks on the instance, the same lock DealPath uses, so path, step and pending always
            // change together.
            lock (this)
            {
                path = nodes == null ? null : new ArrayList(nodes);
                stepCity = 0;
                jiangling.isRunning = running && path != null;
                // A parked start only goes ahead if the new path is non-null; pending is cleared
                // either way.
                start = path == null ? null : pending;
                pending = null;
            }
            // 寻路结果晚于 MoveToCity 的 DealPath 到达时，在这里出发
            if (start != null)
            {
                // Called outside the lock; DealPath takes the lock again itself.
                DealPath(start);
            }
        }

        /// <summary>
        /// MoveToCity 调用时出发(路径未到则等 SetPath)；服务器同步一站后(action 为 OnTargetAction)走下一站
        /// </summary>
        public void DealPath(LoginData loginData, Action<ActionData> action = null)
        {
            bool arrive = false;
            // Delegate equality compares target and method, so a fresh OnTargetAction delegate
            // matches the one used as the step callback. That match marks this call as a server
            // step confirmation.
            bool step = action != null && action.Equals(new Action<ActionData>(OnTargetAction));
            lock (this)
            {
                if (!step)
                {
                    if (action != null) targetAction = action;
                    // A step is already in flight, so a new start request only records its
                    // callback.
                    if (stepCity > 0) return;
                    // No route yet and not already at the target, so the login is parked until
                    // SetPath delivers a route.
                    if (path == null && jiangling.cityId != jiangling.targetCity)
                    {
                        pending = loginData;
                        return;
                    }
                }
                if (stepCity > 0 && path != null)
                {
                    // The confirmed step's city becomes the general's current city.
                    jiangling.cityId = stepCity;
                }
                stepCity = 0;
                // Drops leading entries equal to the current city; for example path [5, 5, 8] with
                // cityId 5 leaves [8].
                while (path != null && path.Count > 0 && Convert.ToInt32(path[0]) == jiangling.cityId)
                {
                    path.RemoveAt(0);
                }
                if (path != null && path.Count > 0)
                {
                    stepCity = Convert.ToInt32(path[0]);
                    jiangling.isRunning = true;
                    // Sends only the next hop and returns; the next confirmed DealPath call moves
                    // on from there.
                    new WorldMapMgr { CurrentLoginData = loginData }.SendCityToServer(jiangling.idServer, stepCity);
                    return;
                }
                jiangling.isRunning = false;
                path = null;
                // Arrival is reported only if the general ended on its target; a route that ran
                // out elsewhere just stops.
                arrive = jiangling.cityId == jiangling.targetCity;
            }
            if (arrive)
            {
                // Invoked outside the lock so the callback can call back into this object.
                OnTargetAction(new ActionData { CurrentLoginData = loginData, Data = this });
            }
        }

        /// <summary>
        /// 到达目标城市：执行 MoveToCity 时给的回调
        /// </summary>
        public void OnTargetAction(ActionData ad)
        {
            // Takes and clears the callback so a later arrival does not run it again.
            Action<ActionData> act = targetAction;
            targetAction = null;
            if (act != null)
            {
                act(ad);
            }
        }
    }
}
