/*
 * 战斗消息：GC_FIGHT_BEGIN 开始 [战斗ID, 战斗类型, 玩法, 地图, 城市]，GC_FIGHT_ZHENG_INFO 阵上各员，
 * GC_FIGHT_RESULT 结果 [战斗ID, 1 胜 0 负, 战斗类型]。填 DataCenter 的 FightM 和 GetFightZheng()。
 */
using System;
using System.Collections;
using System.Collections.Generic;
using End.EVTANIACore.NetService;

namespace End.EVTANIACore.WorldMgr.Fight
{
    public class FightHandler : BaseMgr, IResponseHandler
    {
        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            if (type == MessageType.GC_FIGHT_BEGIN)
            {
                ModelFight fight = new ModelFight();
                fight.isFighting = true;
                fight.fightId = Convert.ToInt64(data[0]);
                fight.fightType = Convert.ToInt32(data[1]);
                fight.fightPlayMode = Convert.ToInt32(data[2]);
                fight.fightMapId = Convert.ToInt32(data[3]);
                fight.fightCityId = Convert.ToInt32(data[4]);
                GetDC().GetFightZheng().dic.Clear();
                GetDC().FightM = fight;
            }
            else if (type == MessageType.GC_FIGHT_ZHENG_INFO)
            {
                GetDC().GetFightZheng().InitData((ArrayList)data[0]);
            }
            else if (type == MessageType.GC_FIGHT_RESULT && GetDC().FightM != null)
            {
                GetDC().FightM.isFighting = false;
                ShowLog(Convert.ToInt32(data[1]) == 1 ? "战斗胜利" : "战斗失败");
            }
        }
    }
}
