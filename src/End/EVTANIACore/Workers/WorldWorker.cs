using End.EVTANIACore.NetService;
using End.EVTANIACore.WorldMgr;
using QuaveRen;

namespace End.EVTANIACore.Workers
{
    /// <summary>
    /// 地图上的挂机：民生和剿匪、矿战、护送粮草、国战、打BOSS、摸金，各自看账号设置
    /// </summary>
    public class WorldWorker : WorkerBase
    {
        private LoginData lg;
        private MinShengMgr msmgr;
        private KuangzhanMgr kzmgr;
        private WorldMapMgr wmmgr;
        private MojinMgr mjmgr;

        public WorldWorker(LoginData loginData)
        {
            TaskName = "地图任务";
            cron = "p 60s";
            lg = loginData;
            msmgr = new MinShengMgr(loginData);
            kzmgr = new KuangzhanMgr(loginData);
            wmmgr = new WorldMapMgr { CurrentLoginData = loginData };
            mjmgr = new MojinMgr(loginData);
        }

        protected override void Run()
        {
            if (DataCenter.GetCenter(lg).GetCfg().AutoMingsheng)
            {
                //民生
                msmgr.DoMinSheng();
                //剿匪
                msmgr.DoMinShengJiaofei();
            }
            //矿战
            kzmgr.DoZhangling();
            //护送粮草
            kzmgr.StartHusong();
            //国战
            wmmgr.GoCountryFightCity();
            //打BOSS
            wmmgr.GoBossCity();
            //摸金
            mjmgr.EnterMap();
            mjmgr.Sleep(800);
            mjmgr.GoStep();
        }
    }
}
