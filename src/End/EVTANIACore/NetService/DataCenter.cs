/*
 * 每个登录一份的数据中心：角色、国家、建筑、将领、城市、任务、背包、矿战、护送、民生、摸金、战斗
 * 等由服务器消息填充的状态，以及该账号的挂机设置。
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using End.EVTANIACore.Model;
using End.EVTANIACore.WorldMgr.Fight;

namespace End.EVTANIACore.NetService
{
    /// <summary>
    /// Per-login state store; instances are found through the static registry below, keyed by
    /// LoginData.
    /// </summary>
    public class DataCenter
    {
        /// <summary>
        /// Registry of centers keyed by LoginData, using LoginData's equality (reference equality
        /// unless it overrides Equals). Every access locks on the dictionary itself.
        /// </summary>
        private static Dictionary<LoginData, DataCenter> centers = new Dictionary<LoginData, DataCenter>();

        public static DataCenter GetCenter(LoginData loginData)
        {
            DataCenter dc;
            lock (centers)
            {
                // A null login returns null instead of reaching TryGetValue, which would throw on
                // a null key.
                return loginData != null && centers.TryGetValue(loginData, out dc) ? dc : null;
            }
        }

        /// <summary>
        /// 登录成功后为该账号建新的数据中心
        /// </summary>
        public static DataCenter CreateCenter(LoginData loginData)
        {
            lock (centers)
            {
                // Overwrites any earlier center for the same login, so state from a previous
                // session is dropped. A null login throws here.
                return centers[loginData] = new DataCenter(loginData);
            }
        }

        public static void RemoveCenter(LoginData loginData)
        {
            lock (centers)
            {
                // Removing a login that is not present does nothing.
                centers.Remove(loginData);
            }
        }

        private LoginData loginData;
        private UserCfg cfg;

        public DataCenter(LoginData loginData)
        {
            this.loginData = loginData;
        }

        public UserCfg GetCfg()
        {
            // Created lazily under the instance lock, so concurrent callers share one UserCfg.
            lock (this)
            {
                if (cfg == null)
                {
                    // Built from the login's user name, so loginData must be non-null by this
                    // point.
                    cfg = new UserCfg(loginData.UserName);
                }
                return cfg;
            }
        }

        public void SaveCfg()
        {
            // Creates the config first if nothing has read it yet.
            GetCfg().Save();
        }

        public HeroInfo CurrentHero = new HeroInfo();
        public CountryInfo MyCountryInfo = new CountryInfo();
        public int isCanjuanxian;

        #region 通用：功勋、签到、国战红包、日常
        public GongxunInfo CurrentGongxun = new GongxunInfo();
        public DateTime QianDaoRefreshTime;
        public int QianDaoTimes;
        public int TodayQDCount;
        public int GuoZhangHongbaoCount;
        public ArrayList RichangAwardData;
        public int richangJF;
        #endregion

        #region 建筑
        /// <summary>
        /// Buildings by string key; adding with an existing key replaces that entry.
        /// </summary>
        public Dictionary<string, Building> CurrentBuilding = new Dictionary<string, Building>();
        private Dictionary<string, VoBuildList> buildList = new Dictionary<string, VoBuildList>();

        public void AddBuilding(string key, Building building)
        {
            CurrentBuilding[key] = building;
        }

        public void AddBuildingList(string key, VoBuildList vo)
        {
            buildList[key] = vo;
        }

        /// <summary>
        /// 按建筑数据表的ID(随等级变化)找建筑
        /// </summary>
        public Building GetBuildingByID(int id)
        {
            // Linear scan that returns the first building whose buildInfo id matches, or null.
            // Every stored building needs a non-null buildInfo.
            return CurrentBuilding.Values.FirstOrDefault(b => b.buildInfo.id == id);
        }

        public VoBuildList GetVoBuildList(string key)
        {
            VoBuildList vo;
            // Returns null for an unknown key instead of throwing KeyNotFoundException.
            return buildList.TryGetValue(key, out vo) ? vo : null;
        }
        #endregion

        #region 将领
        /// <summary>
        /// JiangLingInfoHandler replaces this list wholesale when a full general list arrives, so
        /// references to the old list go stale.
        /// </summary>
        public List<JiangLingInfo> CurrentJLInfoList = new List<JiangLingInfo>();
        public List<MapGeneral> mapGeneralList = new List<MapGeneral>();

        public JiangLingInfo GetJiangLingByID(long id)
        {
            // Returns null when no general has that server id; if ids repeat, the first match
            // wins.
            return CurrentJLInfoList.Find(jl => jl.idServer == id);
        }

        /// <summary>
        /// 由将领列表建地图将领，已有的保留
        /// </summary>
        public void InitMapGeneral()
        {
            // Rebuilds the list in general order and reuses an existing MapGeneral with the same
            // server id, so its path and callback survive. Generals no longer present are dropped.
            List<MapGeneral> list = new List<MapGeneral>();
            foreach (JiangLingInfo jl in CurrentJLInfoList)
            {
                MapGeneral mg = mapGeneralList.Find(m => m.jiangling.idServer == jl.idServer);
                if (mg == null) mg = new MapGeneral(jl);
                // Rebinds the MapGeneral to the current JiangLingInfo, because a full list message
                // creates fresh objects.
                mg.jiangling = jl;
                list.Add(mg);
            }
            mapGeneralList = list;
        }

        public MapGeneral GetMapGeneralByJLID(long id)
        {
            // Returns null if InitMapGeneral has not yet created an entry for that general.
            return mapGeneralList.Find(m => m.jiangling.idServer == id);
        }
        #endregion

        public List<VoQuest> CurrentQuestList = new List<VoQuest>();

        public void AddQuest(VoQuest quest)
        {
            // Appends without checking for duplicates.
            CurrentQuestList.Add(quest);
        }

        public List<VoGrid> CurrentBag = new List<VoGrid>();

        #region 城市与国战
        public Dictionary<int, City> cityList = new Dictionary<int, City>();
        public int currentMubing;
        public int targetMubing;
        public List<object> CountryFightData;
        public List<object> CountryFightDataPanel;

        public City GetCityByID(int id)
        {
            City c;
            // Returns null for an unknown city id.
            return cityList.TryGetValue(id, out c) ? c : null;
        }

        public void AddCity(int id, City city)
        {
            // Replaces any city already stored under the same id.
            cityList[id] = city;
        }

        public int GetSelfZhengying()
        {
            // The player's own side is taken from the hero's country.
            return CurrentHero.country;
        }

        /// <summary>
        /// 正在交战的城市，最久没选过的在前
        /// </summary>
        public List<City> GetMyCountryFightCityList()
        {
            // Keeps cities in battle and sorts them by LastChoose ascending. OrderBy is stable, so
            // ties keep their enumeration order.
            return cityList.Values.Where(c => c.cityVo.status == EnumCityStatus.BATTLE).OrderBy(c => c.LastChoose).ToList();
        }

        public List<City> GetBossCity()
        {
            // Cities flagged IsBoss, in the dictionary's enumeration order.
            return cityList.Values.Where(c => c.IsBoss).ToList();
        }

        /// <summary>
        /// 募兵令(征召令)数量
        /// </summary>
        public int GetMubingCount()
        {
            // Read from the country info, not from currentMubing or targetMubing.
            return MyCountryInfo.zhengzhaoling_counts;
        }

        public bool IsCountryFight()
        {
            // Country war counts as on whenever its data has been set, even to an empty list.
            return CountryFightData != null;
        }
        #endregion

        #region 矿战、护送
        public KuangzhanInfo CurrentKuangzhan = new KuangzhanInfo();
        public VoKuangzhanKuangqu CurrentKuangqu;
        public VoKuangzhanKuangqu MyKuangQu;
        public HusongInfo CurrentHUSONG = new HusongInfo();
        #endregion

        public Model_mojin CurrentMojin = new Model_mojin();

        #region 民生、剿匪
        public List<Vo_minsheng> MingShengData = new List<Vo_minsheng>();
        public List<Vo_minsheng> MingShengDataOnce = new List<Vo_minsheng>();
        public List<MSBase> YewaiBossData = new List<MSBase>();
        public int CurrentMinshengStatus;

        public void AddMingSheng(Vo_minsheng vo)
        {
            // Appends without checking, so duplicates are kept.
            MingShengData.Add(vo);
        }

        public void AddMingShengOnce(Vo_minsheng vo)
        {
            MingShengDataOnce.Add(vo);
        }

        public void AddYewaiBoss(MSBase vo)
        {
            YewaiBossData.Add(vo);
        }

        public Vo_minsheng GetMinshengByCityID(int cityId)
        {
            // Searches the regular list before the one-off list, so a city present in both returns
            // the regular entry; returns null if neither has it.
            return MingShengData.Concat(MingShengDataOnce).FirstOrDefault(vo => vo.cityId == cityId);
        }

        public Vo_minsheng GetMinshengJiaofeiByCityID(int cityId)
        {
            // Only Vo_minsheng entries among the boss data are considered; other MSBase types are
            // skipped.
            return YewaiBossData.OfType<Vo_minsheng>().FirstOrDefault(vo => vo.cityId == cityId);
        }
        #endregion

        #region 战斗
        public ModelFight FightM;
        /// <summary>
        /// A single formation object that GetFightZheng returns as the same instance every time.
        /// </summary>
        private ModelFightZheng fightZheng = new ModelFightZheng();

        public ModelFightZheng GetFightZheng()
        {
            return fightZheng;
        }

        /// <summary>
        /// 开战阵型：我方(进攻方)各将领的 [将领ID, 阵位]
        /// </summary>
        public List<object> GetZhengxing()
        {
            // Builds a new list on each call and leaves out the defending side. For example, an
            // attacker with generalId 9001 at position 3 yields [9001, 3].
            List<object> list = new List<object>();
            foreach (VoFightZheng vo in fightZheng.dic.Values)
            {
                if (vo.direct == EnumFightDirect.ATTACK)
                {
                    list.Add(new List<object>() { vo.generalId, vo.zheng });
                }
            }
            return list;
        }
        #endregion
    }
}
