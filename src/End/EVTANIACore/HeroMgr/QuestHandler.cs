/*
 * Keeps the local quest list in step with server quest messages. The go-online message loads every
 * quest and records when its remaining time was received. Later messages either replace one slot
 * of the list by index or patch the status, progress and timer of quests with a given id. The
 * pairs of remaining time and receipt time stored here are what QuestMgr counts down when it
 * reports timers. Award results and single-quest messages are only logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using End.EVTANIACore.NetService;
using End.DataCore.Log;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;
namespace End.EVTANIACore.HeroMgr
{
    public class QuestHandler : BaseMgr, IResponseHandler
    {
        #region IResponseHandler 成员

        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            if (type == MessageType.GC_QUEST_LIST_GO_ONLINE)
            {
                this.QuestGoOnline(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_QUEST_LIST_NEW)
            {
                this.NewListQuestGoOnline(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_QUEST_NEW)
            {
                this.NewQuestGoOnline(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_QUEST_LIST_AWARD)
            {
                this.GetListAwardProcess(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_QUEST_STATUS)
            {
                this.QuestStatusProcess(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_QUEST_LIST_STATUS)
            {
                this.QuestListStatusProcess(loginData, type, data);
                return;
            }
        }

        private void QuestListStatusProcess(LoginData loginData, int type, List<object> data)
        {
            // data[1] is the quest id, data[2] the status, data[3] the progress text and data[4]
            // the remaining seconds; data[0] is not read. Every quest with that id is patched and
            // its timer restarted from now. An unknown id changes nothing.
            List<VoQuest> q = this.GetDC().CurrentQuestList;
            int index = -1;
            while (++index < q.Count)
            {
                if (q[index].id == Convert.ToInt32(data[1]))
                {
                    q[index].status = Convert.ToInt32(data[2]);
                    q[index].data = data[3].ToString();  //  当前进度进度显示N\Total
                    q[index].remainingTime = Convert.ToInt32(data[4]);
                    q[index].remainingTimeGetTime = DateTime.Now;
                }
            }
        }
        private void QuestStatusProcess(LoginData loginData, int type, List<object> data)
        {
            logger.Info(" quest status ");
        }
        private void GetListAwardProcess(LoginData loginData, int type, List<object> data)
        {
            // A result of 1 means the award was taken. Any other value is ignored without logging.
            if (Convert.ToInt32(data[0]) == 1)
            {
                ShowLog("领取奖励成功！");
            }
        }
        private void NewListQuestGoOnline(LoginData loginData, int type, List<object> data)
        {
            logger.Info("new quest list");
            // data[0] is the slot index. It is removed so that the rest of data forms the quest
            // record for InitServerListData, which means the caller's list is modified.
            int toType = Convert.ToInt32(data[0]);
            data.RemoveAt(0);
            ArrayList questList = new ArrayList();
            questList.AddRange(data);
            VoQuest q = new VoQuest();
            q.InitServerListData(questList);
            // Only quests with id 0 take their remaining seconds from the last element; these are
            // the slots QuestMgr counts down.
            if (q.id == 0)
            {
                q.remainingTime = Convert.ToInt32(questList[questList.Count - 1]);
                q.remainingTimeGetTime = DateTime.Now;
            }
            logger.Info("new quest:" + q.describe);

            // Overwrites the slot at that index. An index outside the list throws
            // ArgumentOutOfRangeException.
            this.GetDC().CurrentQuestList[toType] = q;
        }
        private void NewQuestGoOnline(LoginData loginData, int type, List<object> data)
        {
            logger.Info("new quest ");
        }
        /// <summary>
        /// 任务列表
        /// </summary>
        private void QuestGoOnline(LoginData loginData, int type, List<object> data)
        {
            CurrentLoginData = loginData;
            // data[0] holds one record per quest, and the last element of each record is its
            // remaining seconds. The receipt time is stamped with DateTime.Now so that elapsed
            // time can be subtracted later.
            ArrayList questListData = (ArrayList)data[0];
            logger.Info("quest on line ... " + questListData.Count);
            int index = -1;
            while (++index < questListData.Count)
            {
                VoQuest q = new VoQuest();
                ArrayList questData = (ArrayList)questListData[index];
                q.InitServerListData(questData);
                q.remainingTime = Convert.ToInt32(questData[questData.Count-1]);
                q.remainingTimeGetTime = DateTime.Now;
               
                this.GetDC().AddQuest(q);
                logger.Info("id:" + q.id + ":" + q.describe + ":" + q.status + ">>" + q.remainingTime + ":" + q.data + "/" + q.total_progress);

            }
        }

        #endregion
    }
}
