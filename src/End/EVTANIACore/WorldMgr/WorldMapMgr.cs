/*
 * Builds and sends world map requests for the current login. It covers map entry, routing,
 * movement sync, advances, duels, recruiting and country war awards. It also holds two dispatch
 * routines, for the country war and the boss city, which pick one random target city and send
 * every usable general there. Several requests only start a flow: their replies are applied by the
 * world map handler, which for WAIT status calls TuJing and DanTiao back on a new instance.
 */
using End.EVTANIACore.ResService;
using End.EVTANIACore.Model;
using End.EVTANIACore.NetService;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaveRen;
using End.EVTANIACore.HeroMgr;

namespace End.EVTANIACore.WorldMgr{
	/// <summary>
    /// WorldMapMgr
    /// </summary>
    public class WorldMapMgr:BaseMgr
    {   
    	/// <summary>
    	/// A per-instance generator, used only to pick a random index into a city list.
    	/// </summary>
    	Random rd = new Random();
    	/// <summary>
    	/// 进入地图
    	/// </summary>
    	/// <param name="id">Id.</param>
        public void EnterMap(int id)
        {
        	// The same [0, id] payload is sent for both the map change and the centre request, 300
        	// ms apart.
        	List<object> tmpData = new List<object>();
        	tmpData.Add(0);
        	tmpData.Add(id);
        	RequestManager.GetRequest(CurrentLoginData).Send(MessageType.CG_MAP_CHANGE,tmpData);
        	Sleep(300);
        	RequestManager.GetRequest(CurrentLoginData).Send(MessageType.CG_WORLDMAP_CENTER,tmpData);
        }
        
        /// <summary>
        /// 将领移动至城市
        /// </summary>
        /// <param name="jianglingID">将领ID</param>
        /// <param name="cityID">城市ID</param>
        public void MoveToCity(long jianglingID,int cityID, Action<ActionData> ad=null){
        	// Records the target city and sends a route request. After a 100 ms pause it lets the
        	// general walk whatever path it holds. The route reply itself is stored later by the
        	// handler's RouteProcess.
        	MapGeneral tmpMapGeneral = GetDC().GetMapGeneralByJLID(jianglingID);
            logger.Info("将领:"+tmpMapGeneral.jiangling.ShowName+" move to city : "+cityID);
            
            tmpMapGeneral.jiangling.targetCity = cityID;            
            this.Route(jianglingID,cityID);
            
            Sleep(100);
			tmpMapGeneral.DealPath(CurrentLoginData,ad);
        }

        

        private void ProcessCity(ActionData ad){
        	logger.Info("到达目的地，处理民生任务。。。。");
        }
        /// <summary>
        /// 寻路
        /// </summary>
        /// <param name="jlingID"></param>
        /// <param name="cityID"></param>
        public void Route(long jlingID,int cityID){
        	List<object> data = new List<object>();
        	data.Add(jlingID);
        	data.Add(cityID);
        	RequestManager.GetRequest(CurrentLoginData).Send(MessageType.CG_WORLDMAP_ROUTE,data);
        }
        
        /// <summary>
        /// 通知位置
        /// </summary>
        /// <param name="jlingID"></param>
        /// <param name="cityID"></param>
        public void SendCityToServer(long jlingID,int cityID){
        	List<object> data = new List<object>();
        	data.Add(jlingID);
        	data.Add(cityID);
        	RequestManager.GetRequest(CurrentLoginData).Send(MessageType.CG_WORLDMAP_MOVE_TONGBU,data);
        }

        
        /// <summary>
        /// 国战自动攻打城市
        /// </summary>
        public void GoCountryFightCity(){
        	// 是否自动国战
			if (!GetDC().GetCfg().AutoCountryFight)	return;
        	List<City> mylist = GetDC().GetMyCountryFightCityList();
        	if (mylist == null || mylist.Count <= 0)
        		return;
        	// rd.Next(0, Count) returns an index from 0 to Count-1, so any city in the list can be
        	// chosen.
        	City tmpCity = mylist[rd.Next(0, mylist.Count)];
        	tmpCity.LastChoose = DateTime.Now;
        	
			List<MapGeneral> mgs = new JiangLingMgr(CurrentLoginData).GetCanUseJiangling();
			if(mgs==null || mgs.Count==0) return;
        	int tmpCityIdBeforAttack = tmpCity.cityVo.id;
			foreach(MapGeneral mg in mgs){
				JiangLingInfo vo = mg.jiangling;
				// A general below FightPercent gets one recruit attempt. The second check skips it
				// if it is still below, so only generals at or above the threshold are sent.
				if(vo.GetBingLiPercent()<GetDC().GetCfg().FightPercent) Mubing(vo);
				if(vo.GetBingLiPercent()<GetDC().GetCfg().FightPercent) continue;
				ShowLog("将领"+vo.ShowName+"派往国战城市 【"+ConstData.GetCityName(tmpCityIdBeforAttack)+"】");
				MoveToCity(vo.idServer, tmpCityIdBeforAttack);
				Sleep(60);
			}
        }

        /// <summary>
        /// 自动募兵
        /// </summary>
        public void Mubing(JiangLingInfo jlinfo){
        	// Skips full generals and accounts with fewer than 5 recruit orders. If the reserve
        	// KeepMubingCount exceeds the orders held, it recruits only during a country war with
        	// CountryFightMuBing on, and only while currentMubing is below GGMubingCount. Example:
        	// 8 orders, a reserve of 10 and no war returns without sending.
        	if(!GetDC().GetCfg().AutoMubing) return;
        	if(jlinfo.totalBingLiMax <= jlinfo.totalBingLiNow) return;
        	if(GetDC().GetMubingCount() < 5) return;
        	if(GetDC().GetCfg().KeepMubingCount > GetDC().GetMubingCount()){
        		if(!GetDC().IsCountryFight()  || !GetDC().GetCfg().CountryFightMuBing) return;
        		if (GetDC().IsCountryFight() && (GetDC().currentMubing>=GetDC().GetCfg().GGMubingCount)) return;
        	}
        	ShowLog("募兵；当前募兵令:"+GetDC().GetMubingCount() + " 是否国战：" + GetDC().IsCountryFight() + " 国战募兵任务：" + GetDC().currentMubing);
        	GetRequest().Send(MessageType.CG_MU_BING,jlinfo.idServer);
        }
        
        /**
		* 突进处理
		*/
		public void TuJing(JiangLingInfo jl){		
			// Picks the first neighbouring city that is in battle or not in the player's own camp,
			// stores it as tmpTuJingCityID, and sends a single advance request. TujingProcess
			// later moves the general there on success.
			if(!GetDC().GetCfg().AutoTujing) return;
			City city = GetDC().GetCityByID(jl.cityId);
			if(city == null || city.cityVo==null || city.cityVo.nearCity == null 
			   || city.cityVo.nearCity.Count==0)
				return;
			//是否是boss城市  boss城市 暂时不要
			if(city.IsBoss) return;
			 
			foreach(object obj in city.cityVo.nearCity){
				int nearId = Convert.ToInt32(obj);
				City nearcity = GetDC().GetCityByID(nearId);
				if(nearcity.cityVo.status==EnumCityStatus.BATTLE || nearcity.cityVo.country!=GetDC().GetSelfZhengying()){
					ShowLog(jl.ShowName+"准备突进 >> "+nearcity.cityVo.name);
					jl.tmpTuJingCityID = nearcity.cityVo.id;
					List<object> data = new List<object>();
					data.Add(jl.idServer);
					data.Add(nearcity.cityVo.id);
					GetRequest().Send(MessageType.CG_WORLDMAP_TU_JING, data);
					return;
				}
			}
		}
    	
		/**
		* 单挑处理
		*/
		public void DanTiao(JiangLingInfo jl){
			// The payload order is city id, general id, then a fixed 1.
			if(!GetDC().GetCfg().AutoDantiao) return;
			City city = GetDC().GetCityByID(jl.cityId);
			if(city == null) return;
			
			//是否是boss城市  boss城市 暂时不要
			if(city.IsBoss) return;
			ShowLog(jl.ShowName+"准备单挑");
			List<object> data = new List<object>();
			data.Add(jl.cityId);
			data.Add(jl.idServer);
			data.Add(1);
			GetRequest().Send(MessageType.CG_WORLDMAP_DAN_TIAO, data);
		}
        /// <summary>
        /// 大boss城市指向
        /// </summary>
        public void GoBossCity(){
        	// One boss city is chosen per call, and every eligible general is sent to that same
        	// city after the same recruit-and-recheck step used for the country war.
        	if(!GetDC().GetCfg().AutoBoss)	return;
        	List<City> list = GetDC().GetBossCity();
        	if(list==null || list.Count==0) return;
			List<MapGeneral> mgs = new JiangLingMgr(CurrentLoginData).GetCanUseJiangling();
			if(mgs==null || mgs.Count==0) return;
			int cityId = list[rd.Next(0,list.Count)].cityVo.id;
			foreach(MapGeneral mg in mgs){
				JiangLingInfo vo = mg.jiangling;
				if(vo.GetBingLiPercent()<GetDC().GetCfg().FightPercent) Mubing(vo);
				if(vo.GetBingLiPercent()<GetDC().GetCfg().FightPercent) continue;
				ShowLog("将领"+vo.ShowName+"派往大BOSS城市 【"+ConstData.GetCityName(cityId)+"】");
				MoveToCity(vo.idServer, cityId);
				Sleep(60);
			}
        }
        
        /// <summary>
        /// 观战
        /// </summary>
        /// <param name="jl"></param>
        public void SeeBattle(JiangLingInfo jl){
        }
        
        /// <summary>
        /// 领取国战奖励
        /// </summary>
        public void GetCountryFightAward(int type){
        	// The payload is the award type followed by a fixed 0.
        	List<Object> data = new List<Object>();
        	data.Add(type);
        	data.Add(0);
        	GetRequest().Send(MessageType.CG_COUNTRY_FIGHT_GET_AWARD, data);
        }
    }


}
