using System.Collections.Generic;
using System.Linq;
using End.EVTANIACore.HeroMgr;
using End.EVTANIACore.Model;
using End.EVTANIACore.NetService;
using End.EVTANIACore.ResService;
using QuaveRen;

namespace End.EVTANIACore.Workers
{
    /// <summary>
    /// 自动升级建筑：有空闲建造队列时，把等级最低的、不在升级中的建筑送去升级
    /// </summary>
    public class BuildWorker : WorkerBase
    {
        private LoginData lg;
        private BuildMgr bmgr;

        public BuildWorker(LoginData loginData)
        {
            TaskName = "建筑升级";
            cron = "p 30s";
            lg = loginData;
            bmgr = new BuildMgr { CurrentLoginData = loginData };
        }

        protected override void Run()
        {
            DataCenter dc = DataCenter.GetCenter(lg);
            if (dc == null || !dc.GetCfg().AutoUpdateBuilding) return;
            bool freeQueue = ResManager.GetDBByName(DBRes.TB_BuildList).Data.Keys
                .Select(k => dc.GetVoBuildList(k)).Any(q => q != null && q.isBuy && q.building == null);
            Building b = dc.CurrentBuilding.Values.Where(x => x.BuildList == null && x.buildInfo.next_level_id > 0)
                .OrderBy(x => x.buildInfo.level).FirstOrDefault();
            if (freeQueue && b != null)
            {
                bmgr.BuildLevelUp(b.buildInfo.id);
            }
        }
    }
}
