/*
 * Drives quest timers and reward claims from the quest list that QuestHandler keeps. Slots are
 * addressed by their index in CurrentQuestList, and that index is what the server requests carry.
 * GetMinNextSeconds tells a caller how long to wait until the next timed slot expires. RefreshList
 * reports every expired slot, and GetListAward claims every finished one. The scanning methods
 * return without sending when the list is null or empty.
 */
using System;
using System.Collections.Generic;
using End.EVTANIACore.NetService;
using End.DataCore.Log;
using End.EVTANIACore.Model;

namespace End.EVTANIACore.HeroMgr
{
    public class QuestMgr : BaseMgr
    {
         /// <summary>
        /// 任务完成
        /// </summary>
        /// <param name="idx"></param>
        public void QuestTimeup(int idx)
        {
            // Sends the slot index, not the quest id.
            RequestManager.GetRequest(this.CurrentLoginData).Send(MessageType.CG_QUEST_LIST_TIME_UP, idx);
        }
        /// <summary>
        /// 领取任务奖励
        /// </summary>
        /// <param name="idx"></param>
        public void GetListAward(int idx)
        {
            RequestManager.GetRequest(this.CurrentLoginData).Send(MessageType.CG_QUEST_LIST_AWARD, idx);
        }
        /// <summary>
        /// 获取下一个时间端点
        /// </summary>
        /// <returns></returns>
        public int GetMinNextSeconds()
        {
            // A result of 0 means no pending timer, which is also why time == 0 accepts the first
            // positive value. Only id-0 slots with time left count. For example, a slot with
            // remainingTime 120 stamped 30 s ago gives 90, and another with 50 s left gives 50, so
            // 50 is returned.
            int time = 0;
            List<VoQuest> qList = this.GetDC().CurrentQuestList;
            if (qList == null || qList.Count == 0)
            {
                return time;
            }
            for (int index = 0; index < qList.Count; index++)
            {
                VoQuest q = qList[index];
                if (q.id == 0)
                {
                    TimeSpan ts = DateTime.Now - q.remainingTimeGetTime;
                    int diff = (int)ts.TotalSeconds;
                    
                    diff = q.remainingTime - diff;
                    logger.Warning("diff:"+time+" tmp:"+diff);
                    if (diff > 0)
                    {
                        if (time > diff || time == 0)
                        {
                            time = diff; //秒
                        }
                    }
                }
            }
            return time;
        }
        /// <summary>
        /// 检测任务时间端点
        /// </summary>
        public void RefreshList()
        {
            List<VoQuest> qList = this.GetDC().CurrentQuestList;
            if (qList == null || qList.Count == 0)
            {
                return;
            }
            for (int index = 0; index < qList.Count; index++)
            {
                VoQuest q = qList[index];
                if (q.id == 0)
                {
                    TimeSpan ts = DateTime.Now - q.remainingTimeGetTime;
                    // Reports a slot 5 seconds early: with remainingTime 60 it fires once 55
                    // seconds have passed. It fires again on every call until the slot is replaced
                    // with a new timer.
                    if (ts.TotalSeconds >= q.remainingTime-5)
                    {
                        this.QuestTimeup(index);
                    }
                }
            }
        }

        public void GetListAward()
        {
            List<VoQuest> qList = this.GetDC().CurrentQuestList;
            if (qList == null || qList.Count == 0)
            {
                return;
            }
            for (int index = 0; index < qList.Count; index++)
            {
                VoQuest q = qList[index];
                // Status 3 marks a claimable reward. Each claim is followed by Sleep(600) before
                // the next one is sent.
                if (q.status == EnumQuest.STATUS_CAN_SUBMIT)
                {
                    this.GetListAward(index);
                    this.Sleep(600);
                }
            }
        }

        public void SendQiandaoOpen()
        {
        }
    }
}
