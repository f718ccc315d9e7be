/*
 * Lists the map generals that can be given a new task right now.
 */
using System.Collections.Generic;
using End.DataCore.Log;
using End.EVTANIACore.Model;
using End.EVTANIACore.NetService;


namespace End.EVTANIACore.HeroMgr
{
    public class JiangLingMgr:BaseMgr
    {
        /// <summary>
        /// Binds the login whose data GetCanUseJiangling reads through GetDC.
        /// </summary>
        public JiangLingMgr(LoginData data)
        {
            this.CurrentLoginData = data;
        }
        /// <summary>
        /// 获得可用将领
        /// </summary>
        /// <returns></returns>
        public List<MapGeneral> GetCanUseJiangling()
        {
            // A general qualifies only when all four checks pass: it is not running, its status is
            // 0, its statusInCity is 4 and it is not busy. The result is a new list in
            // mapGeneralList order, and it is empty when no general qualifies.
            List<MapGeneral> jlList = new List<MapGeneral>();
            foreach (MapGeneral mg in this.GetDC().mapGeneralList)
            {
                if (mg.jiangling.isRunning == false)
                {
                    if (mg.jiangling.status == 0)
                    {
                        if (mg.jiangling.statusInCity == EnumStatusInCity.IDLE)
                        {
                            if (mg.jiangling.isBusy == false)
                            {
                                jlList.Add(mg);
                            }
                        }
                    }
                }
            }
            return jlList;
        }
    }
}
