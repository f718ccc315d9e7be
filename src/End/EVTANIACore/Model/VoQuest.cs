/*
 * Builds a quest record from one server list entry. InitServerListData takes the id, status and a
 * data string from positions 0 to 2, and between those steps fills the descriptive fields from the
 * quest table. The table lookup has to come after id is set, because InitDbData keys the row on
 * it. remainingTimeGetTime is stamped when the object is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using End.EVTANIACore;
using End.EVTANIACore.ResService;

namespace End.EVTANIACore.Model
{
    public class VoQuest
    {
        public int id;
        public String describe;
        public int level;
        public int id_front_quest;
        public int id_back_quest;
        public int type;
        public string conditions;
        public int total_progress;
        public String operation;
        public String award;
        public String plot_accept;
        public String plot_complete;
        public int functional_opening_sequence;
        public int isContinue;
        public bool isAuto;
        public int paiXu;
        public int icon;


        public int status; //任务状态

        public string data;
        public int remainingTime;
        public DateTime remainingTimeGetTime = DateTime.Now;

        /// <summary>
        /// Order matters: id is assigned first because InitDbData looks up the quest row by it.
        /// Status and data are then taken from the server entry, so the list needs at least three
        /// elements.
        /// </summary>
        public void InitServerListData(ArrayList list)
        {
            this.id = Convert.ToInt32(list[0]);
            InitDbData();
            status = Convert.ToInt32(list[1]);
            data = list[2].ToString();
        }

        /// <summary>
        /// The row is fetched before the id check, so the lookup runs even for id 0 or a negative
        /// id. Columns are copied only for positive ids; otherwise every table field keeps its
        /// default. isAuto is true only when its column equals 1.
        /// </summary>
        private void InitDbData()
        {
            List<Object> questDBData = ResManager.GetDataByKey(DBRes.TB_QUEST, id + "");

            if (this.id > 0)
            {
                describe = questDBData[EnumQuest.DESCRIBE].ToString();
                level = Convert.ToInt32(questDBData[EnumQuest.LEVEL]);
                id_front_quest = Convert.ToInt32(questDBData[EnumQuest.ID_FRONT_QUEST]);
                id_back_quest = Convert.ToInt32(questDBData[EnumQuest.ID_BACK_QUEST]);
                type = Convert.ToInt32(questDBData[EnumQuest.TYPE]);
                conditions = questDBData[EnumQuest.CONDITIONS].ToString();
                total_progress = Convert.ToInt32(questDBData[EnumQuest.TOTAL_PROGRESS]);
                operation = questDBData[EnumQuest.OPERATION].ToString();
                award = questDBData[EnumQuest.AWARD].ToString();
                plot_accept = questDBData[EnumQuest.PLOT_ACCEPT].ToString();
                plot_complete = questDBData[EnumQuest.PLOT_COMPLETE].ToString();
                functional_opening_sequence = Convert.ToInt32(questDBData[EnumQuest.FUNCTIONAL_OPENING_SEQUENCE]);
                isContinue = Convert.ToInt32(questDBData[EnumQuest.IS_CONTINUE]);
                isAuto = (Convert.ToInt32(questDBData[EnumQuest.IS_AUTO]) == 1);
                paiXu = Convert.ToInt32(questDBData[EnumQuest.PAI_XU]);
                icon = Convert.ToInt32(questDBData[EnumQuest.ICON]);
            }
        }
    }
}
