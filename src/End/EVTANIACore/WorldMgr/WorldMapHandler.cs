/*
 * Receives world map and country war messages and routes each message type to one private handler.
 * Other types are ignored. The handlers write server state into the shared data object from
 * GetDC(): cities, map generals, war progress and the donation flag. They then raise refresh
 * events, and some send follow-up requests through a fresh WorldMapMgr. Two handlers consume state
 * the manager set earlier: TujingProcess reads the tmpTuJingCityID that WorldMapMgr.TuJing stored,
 * and RouteProcess stores the path that MoveToCity later walks.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using QuaveRen;
using End.EVTANIACore.NetService;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;
using End.EVTANIACore.HeroMgr;

namespace End.EVTANIACore.WorldMgr
{
	/// <summary>
	/// Description of WorldMapHandler.
	/// </summary>
	public class WorldMapHandler : BaseMgr,IResponseHandler{
		/// <summary>
		/// Tests each type in turn and returns after the first match, so one message runs at most
		/// one handler.
		/// </summary>
		public void ProcessData(LoginData loginData,int type,List<object> data){
			if(type ==  MessageType.GC_WORLDMAP_INFO){
				WorldMapInfo(loginData,type,data);
				return;
			}
			if(type ==  MessageType.GC_GENERAL_STATUS_IN_CITY){
				JiangLingStatusInCity(loginData,type,data);
				return;
			}
			if(type ==  MessageType.GC_WORLDMAP_GENERAL_CITY){
				GeneralCityProcess(loginData,type,data);
				return;
			}
			if(type ==  MessageType.GC_WORLDMAP_ROUTE){
				RouteProcess(loginData,type,data);
				return;
			}
			if(type ==  MessageType.GC_WORLDMAP_MOVE_TONGBU){
				MoveTongBuProcess(loginData,type,data);
				return;
			}
			if(type ==  MessageType.GC_WORLDMAP_STATUS){
				CityStatusProcess(loginData,type,data);
				return;
			}
			if(type ==  MessageType.GC_WORLDMAP_COUNTRY){
				CityCountryProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_WORLDMAP_CITY_FIGHT_INFO){
				FightInfoProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_WORLDMAP_FIGHT_MEMBER_LIST){
				FightMemberListProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_WORLDMAP_FIGHT_MEMBER_ADD){
				FightMemberAddProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_WORLDMAP_FIGHT_MEMBER_DEL){
				FightMemberDelProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_WORLDMAP_FIGHTMEMBER_HP){
				FightMemberHPProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_WORLDMAP_DAN_TIAO){
				DantiaoProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_WORLDMAP_TU_JING){
				TujingProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_COUNTRY_FIGHT_DATA){
				CountryFightDataProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_COUNTRY_FIGHT_PANEL){
				CountryFightPanelProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_COUNTRY_FIGHT_GET_AWARD){
				GetAwardProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_COUNTRY_NEW_INFO_CHANGE){
				CountryNewInfoProcess(loginData,type,data);
				return;
			}
			if(type == MessageType.GC_COUNTRY_OPEN_XINXI){
				CountryOpenXinxiProcess(loginData,type,data);
				return;
			}
		}
		
		/// <summary>
		/// data[0] is a list of [key, value] pairs; only key 4 is used, and its value is written to
		/// isCanjuanxian.
		/// </summary>
		private  void CountryNewInfoProcess(LoginData loginData, int type, List<object> data)
		{
			ArrayList list = (ArrayList)data[0];
			for (int i = -1; ++i < list.Count; )
			{
				ArrayList arr = (ArrayList)list[i];
				int key = Convert.ToInt32(arr[0]);
				int value = Convert.ToInt32(arr[1]);
				if (key == 4)
				{
					ShowLog("可捐献");
					GetDC().isCanjuanxian = value;
				}
			}
		}
		
		
		/// <summary>
		/// This message carries the same flag at index 2 instead of as a key pair.
		/// </summary>
		private  void CountryOpenXinxiProcess(LoginData loginData, int type, List<object> data)
		{
			GetDC().isCanjuanxian = Convert.ToInt32(data[2]);
		}
		
		
		
		private  void GetAwardProcess(LoginData loginData, int type, List<object> data)
		{
			int state = Convert.ToInt32(data[0]);
			if (state == 1)
			{
				ShowLog("国战奖励领取成功！");
			}
		}
		
		/// <summary>
		/// Looks up the personal-goal config row for stage data[0] and the row for stage data[0]+1.
		/// Values "a_b" are split on '_': column 2 gives a, which is sent as the award type, and
		/// the camp column gives b, the target. Camp 1, 2 and 3 select columns 2, 5 and 7; any
		/// other camp keeps column 0. Example: if data[8] is 2 and column 5 holds "3_40", the
		/// current target is 40.
		/// </summary>
		private  void CountryFightPanelProcess(LoginData loginData, int type, List<object> data)
		{
			GetDC().CountryFightDataPanel = data;
			
			ArrayList tmpList = (ArrayList)data[5];	
			
			
			List<object> tmpCourseVo = ResManager.GetDataByKey(DBRes.TB_Guozhang_Geren_Mubiao, data[0].ToString());
			
			
			int tmpIndex = 0;
			int tmpZY = Convert.ToInt32(data[8]);
			if (tmpZY == 1)
			{
				tmpIndex = 2;
			}
			else if (tmpZY == 2)
			{
				tmpIndex = 5;
			}
			
			else if (tmpZY == 3)
			{
				tmpIndex = 7;
			}

			
			int tmpFightNumCFG = Convert.ToInt32(tmpCourseVo[2].ToString().Split('_')[0]);
			int tmpTargetPersonal = Convert.ToInt32(tmpCourseVo[tmpIndex].ToString().Split('_')[1]);
			
			int tmpPersonal = Convert.ToInt32(data[1]);
			int tmpAttackCityNum = Convert.ToInt32(data[2]);
			
			
			
			
			WorldMapMgr tmpMgr = new WorldMapMgr();
		    tmpMgr.CurrentLoginData =loginData;
		    
		    // A value of 2 in data[2] triggers the current stage's award claim, sent with that
		    // stage's fight-number config.
		    if (tmpAttackCityNum == 2)
			{
				tmpMgr.GetCountryFightAward(tmpFightNumCFG);
			}
			
			// If data[9] is outside 1 to 3, tmpIndex keeps the column chosen for the current
			// stage.
			List<object> tempObj = ResManager.GetDataByKey(DBRes.TB_Guozhang_Geren_Mubiao, (Convert.ToInt32(data[0]) + 1).ToString());
			int tmpZY2 = Convert.ToInt32(data[9]);
			if (tmpZY2 == 1)
			{
				tmpIndex = 2;
			}
			else if (tmpZY2 == 2)
			{
				tmpIndex = 5;
			}
			
			else if (tmpZY2 == 3)
			{
				tmpIndex = 7;
			}

			
			int nextFightNumCfg = Convert.ToInt32(tempObj[2].ToString().Split('_')[0]);
			int nextTargetPersonal = Convert.ToInt32(tempObj[tmpIndex].ToString().Split('_')[1]);
			
			int nextAttackCityNum = Convert.ToInt32(data[3]);
			// The next stage's award is claimed on data[4] being 2, independently of the current
			// stage's claim.
			if (Convert.ToInt32(data[4]) == 2)
			{
				tmpMgr.GetCountryFightAward(nextFightNumCfg);
			}
			
			
			ShowLog("国战个人目标：【" + data[1] + "/" + tmpTargetPersonal + "】 【" + data[3] + "/" + nextTargetPersonal + "】");
			// These two values feed the recruit gate in WorldMapMgr.Mubing through currentMubing.
			GetDC().currentMubing = Convert.ToInt32(data[1]);
			GetDC().targetMubing = tmpTargetPersonal;
		}
		
		private  void CountryFightDataProcess(LoginData loginData, int type, List<object> data)
		{
			int status = Convert.ToInt32(data[4]);
			ShowLog("国战数据。。 status:" + status);
			
			GetDC().CountryFightData = data;
			// A status of 1 or lower clears the stored war data and zeroes the recruit progress,
			// so Mubing stops treating the war goal as pending.
			if (status <= 1)
			{
				GetDC().CountryFightData = null;
				GetDC().currentMubing = 0;
				GetDC().targetMubing = 0;
			}
		}
		
		
		
		/// <summary>
		/// reason is a result code; each code logs its own message, and only code 4 changes state.
		/// </summary>
		private  void TujingProcess(LoginData loginData, int type, List<object> data)
		{
			int reason = Convert.ToInt32(data[0]);
			if (reason == 1)
			{
				ShowLog("兵力不够");
			}
			if (reason == 2)
			{
				ShowLog("已上阵，不能突进");
			}
			if (reason == 3)
			{
				ShowLog("城不在战斗中");
			}
			if (reason == 4)
			{
				long tmpJiangLingId = Convert.ToInt64(data[1]);
				// A zero or negative pending id means no pending advance was recorded by
				// WorldMapMgr.TuJing, so nothing is moved.
				if (GetDC().GetJiangLingByID(tmpJiangLingId).tmpTuJingCityID <= 0)
				{
					return;
				}
				ShowLog(GetDC().GetJiangLingByID(tmpJiangLingId).ShowName + "突进成功 >> " + GetDC().GetCityByID(GetDC().GetJiangLingByID(tmpJiangLingId).tmpTuJingCityID).cityVo.name);
				// Commits the advance: the general's city becomes the pending target, and clearing
				// the pending id stops a repeated code 4 from moving it again.
				GetDC().GetJiangLingByID(tmpJiangLingId).cityId = GetDC().GetJiangLingByID(tmpJiangLingId).tmpTuJingCityID;
				GetDC().GetJiangLingByID(tmpJiangLingId).tmpTuJingCityID = 0;
			}
			if (reason == 5)
			{
				ShowLog("自动攻打中，不能突进");
			}
			if (reason == 6)
			{
				ShowLog("单挑中，不能突进");
			}
			if (reason == 7)
			{
				ShowLog("请清除迷雾后 再突进");
			}
			if (reason == 8)
			{
				ShowLog("不能突进到对方据点");
			}
		}
		
		
		/// <summary>
		/// Only logs the result code; the state change is left to the later status messages.
		/// </summary>
		private  void DantiaoProcess(LoginData loginData, int type, List<object> data)
		{
			int reason = Convert.ToInt32(data[0]);
			if (reason == 1)
			{
				ShowLog("已上战场，不能单挑");
			}
			if (reason == 2)
			{
				ShowLog("没有单挑对象");
			}
			if (reason == 3)
			{
				ShowLog("银两不足");
			}
			if (reason == 4)
			{
				ShowLog("单挑成功");
			}
		}
		
		private void FightMemberHPProcess(LoginData loginData, int type, List<object> data)
		{
			logger.Info("FightMemberHPProcess info ...");
		}
		
		private void FightMemberDelProcess(LoginData loginData, int type, List<object> data)
		{
			logger.Info("FightMemberDelProcess info ...");
		}
		private void FightMemberAddProcess(LoginData loginData, int type, List<object> data)
		{
			logger.Info("FightMemberAddProcess info ...");
		}
		private void FightMemberListProcess(LoginData loginData, int type, List<object> data)
		{
			logger.Info("FightMemberListProcess info ...");
		}
		private void FightInfoProcess(LoginData loginData, int type, List<object> data)
		{
			logger.Info("fight info ...");
		}
		
		/// <summary>
		/// data is [cityId, country]. An unknown city, or one without a cityVo, is logged and
		/// skipped before UpdateCountry and the list refresh.
		/// </summary>
		private void CityCountryProcess(LoginData loginData,int type,List<object> data){
			City tmpCity = GetDC().GetCityByID(Convert.ToInt32(data[0]));
			if(tmpCity==null){
				logger.Warning("citycountry is null");
				return;
			}
			if(tmpCity.cityVo==null){
				logger.Warning("citycountry is null");
				return;
			}
			tmpCity.UpdateCountry(Convert.ToInt32(data[1]));
			GMEventCenter.OnRefreshCityList(loginData);
		}
		
		/// <summary>
		/// Same shape as the country handler, but writes data[1] straight into cityVo.status.
		/// </summary>
		private void CityStatusProcess(LoginData loginData,int type,List<object> data){
			City tmpCity = GetDC().GetCityByID(Convert.ToInt32(data[0]));
			if(tmpCity==null){
				logger.Warning("citystatus is null");
				return;
			}
			if(tmpCity.cityVo == null){
				logger.Warning("cityvo is null");
				return;
			}
			tmpCity.cityVo.status=Convert.ToInt32(data[1]);
			GMEventCenter.OnRefreshCityList(loginData);
		}
		
		/// <summary>
		/// A sync value other than 1 clears the general's path first. Path handling then runs on a
		/// thread-pool thread, so this handler returns before DealPath and the refresh finish.
		/// </summary>
		private void MoveTongBuProcess(LoginData loginData,int type,List<object> data){
			long tmpJiangLingId = Convert.ToInt64(data[0]);
			int tmpTongBu = Convert.ToInt32(data[1]);
			
			MapGeneral tmpMg = GetDC().GetMapGeneralByJLID(tmpJiangLingId);
			if(tmpMg==null){
				return;
			}
			if(tmpTongBu!=1){
				tmpMg.SetPath(null,false);
			}
			
			ThreadPool.QueueUserWorkItem(
					new WaitCallback((obj)=>{
						tmpMg.DealPath(loginData,tmpMg.OnTargetAction);
						//刷新将领信息
						GMEventCenter.OnRefreshJL(loginData);							
					}));
		}
		
		/// <summary>
		/// Replies to the Route request. An empty node list only logs, and a general not found on
		/// the map is ignored.
		/// </summary>
		private void RouteProcess(LoginData loginData,int type,List<object> data){
			long tmpJiangLingId = Convert.ToInt64(data[0]);
			ArrayList nodesArr = (ArrayList)data[1];
			if(nodesArr.Count==0){
				ShowLog("此路不通！");
				return;
			}
			
			MapGeneral tmpMg = GetDC().GetMapGeneralByJLID(tmpJiangLingId);
			if(tmpMg!=null){
				tmpMg.SetPath(nodesArr,true);
				// lastTime is stamped only when a path is stored.
				tmpMg.lastTime = DateTime.Now;
			}
		}
		
		
		
		
		
		/// <summary>
		/// Sets the general's city to the reported one, drops any path, and refreshes the general
		/// list.
		/// </summary>
		private void GeneralCityProcess(LoginData loginData,int type,List<object> data){
			long tmpJiangLingId = Convert.ToInt64(data[0]);
			int cityId = Convert.ToInt32(data[1]);
			MapGeneral tmpMg = GetDC().GetMapGeneralByJLID(tmpJiangLingId);
			if(tmpMg!=null){
				tmpMg.jiangling.cityId = cityId;
				tmpMg.SetPath(null,false);
				
				GMEventCenter.OnRefreshJL(loginData);
			}
		}
		
		/// <summary>
		/// data[0] holds [cityId, status, country] rows and data[1] the current teach value.
		/// Existing City objects are reused and re-initialised; missing ones are created, and each
		/// is stored through AddCity.
		/// </summary>
		private void WorldMapInfo(LoginData loginData,int type,List<object> data){
			
			
			ArrayList cities =(ArrayList)data[0];
			int currentTeach = Convert.ToInt32(data[1]);
			int singlesSize = cities.Count;
			for(int i=-1;++i<singlesSize;){
				ArrayList vo = (ArrayList)cities[i];
				int cityid=Convert.ToInt32(vo[0]);
				// Cities whose TB_CITY type column equals 8 are skipped before any state is
				// written.
				if (Convert.ToInt32(ResManager.GetDataByKey(DBRes.TB_CITY, cityid.ToString())[VoCity.TYPE].ToString()) == 8) {
					continue;
				}
				int status=Convert.ToInt32(vo[1]);
				int country = Convert.ToInt32(vo[2]);
				
				City city = GetDC().GetCityByID(cityid);
				if(city == null) city = new City();
				city.Init(cityid);
				city.UpdateStatus(status);
				city.UpdateCountry(country);
				
				GetDC().AddCity(cityid,city);
			}
			
			// Runs once after every city is stored, so map generals are built against the full
			// city set.
			GetDC().InitMapGeneral();
			GMEventCenter.OnRefreshCityList(loginData);
		}
		
		/// <summary>
		/// data is [generalId, status]. Entering WAIT sends an advance request at once; 1200 ms
		/// later, on a pool thread, a duel is requested only if the general is still in WAIT.
		/// </summary>
		private void JiangLingStatusInCity(LoginData loginData,int type,List<object> data){
			long generalId = Convert.ToInt64(data[0].ToString());
			int status = Convert.ToInt32(data[1].ToString());
			if(GetDC().GetMapGeneralByJLID(generalId)==null){
				return;
			}
			GetDC().GetMapGeneralByJLID(generalId).jiangling.statusInCity = status;
			
			GMEventCenter.OnRefreshJL(loginData);
			
			if(status == EnumStatusInCity.WAIT){
				WorldMapMgr tmpMgr = new WorldMapMgr();
				tmpMgr.CurrentLoginData = loginData;
				tmpMgr.TuJing(GetDC().GetMapGeneralByJLID(generalId).jiangling);
				// 单挑处理
				ThreadPool.QueueUserWorkItem(
					new WaitCallback((obj)=>{
						Sleep(1200);
						// Re-reads the general after the delay, because a status message in
						// between may have changed it.
						if(GetDC().GetMapGeneralByJLID(generalId).jiangling.statusInCity == EnumStatusInCity.WAIT){
	                      	tmpMgr.DanTiao(GetDC().GetMapGeneralByJLID(generalId).jiangling);
	                    }
					}));
			}
			
		}
	}
}
