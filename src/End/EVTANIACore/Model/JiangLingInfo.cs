/*
 * Describes one general by combining two sources. InitDB fills the static fields from the "J将领表"
 * table, keyed by idExcel. InitServer reads a server list, sets idServer and idExcel, calls
 * InitDB, then copies the live stats, so static and live data always refer to the same id. The
 * display helpers turn quality, status, city and in-city status codes into text and fall back to
 * an empty string or the raw number. GetBingLiPercent gives the current share of maximum troops.
 */
using End.EVTANIACore.ResService;
using System;
using System.Collections;
using End.DataCore.Log;
using System.Collections.Generic;
namespace End.EVTANIACore.Model
{
    public class JiangLingInfo
    {
        /// <summary>
        /// Table name used as the lookup key for InitDB.
        /// </summary>
        private static string dbName = "J将领表";
        private End.DataCore.Log.ILog logger = End.DataCore.Log.LogManager.GetLogger();
        /// <summary>
        /// Loads nothing; fields stay at their defaults until InitServer or InitDB runs.
        /// </summary>
        public JiangLingInfo()
        {
        }
        public JiangLingInfo(int _idExcel)
        {
            idExcel = _idExcel;
            // The table is loaded here for a positive id; for 0 or a negative id, InitDB or
            // InitServer must be called later.
            if (idExcel > 0)
            {
                InitDB();
            }
        }
        public int tmpTuJingCityID;//屠城用
        /// <summary>
        /// 科技提示,
        /// </summary>
        public string keJiTip;
        public int idExcel;
        public string name;
        public int type;
        public int quality;
        public int bingZhong;
        public int zhaoMuDengJi;
        public int shengWangXuQiu;
        public int puGong;
        public int skill;
        public int zhaoMuDongHua;
        public string shuXing;
        public string tianFuShuXing;
        public int general_body;
        public int jin_jie_id;
        public int jin_jie_need_level;
        public string jin_jie_need_dao_ju;
        public string jin_jie_need_jiang_ling;
        public string passiveSkill;
        public int idZuZhong;
        public int dui_yin_dao_ju;
        public string activateNeed;
        public int starLevel;
        public string fenjie;
        public int shengXingSkillLeft;
        public int chongsheng;
        public int shengXingSkillRight;
        public int fuJiangPercent;
        public string idExcelFashion;
        public void InitDB()
        {
            List<Object> data = ResManager.GetDataByKey(dbName, idExcel + "");
            // When the table has no row, the error is logged and every static field keeps its
            // previous value.
            if (data == null)
            {
                logger.Error("找不到将领数据！ idExcel:" + idExcel);
                return;
            }
            // Column positions come from Enum_JiangLing; no column is read at position 12 or 27.
            name = data[Enum_JiangLing.EXCEL_NAME].ToString();
            type = Convert.ToInt32(data[Enum_JiangLing.EXCEL_TYPE]);
            quality = Convert.ToInt32(data[Enum_JiangLing.EXCEL_QUALITY]);
            bingZhong = Convert.ToInt32(data[Enum_JiangLing.EXCEL_BINGZHONG]);
            zhaoMuDengJi = Convert.ToInt32(data[Enum_JiangLing.EXCEL_ZHAOMUDENGJI]);
            shengWangXuQiu = Convert.ToInt32(data[Enum_JiangLing.EXCEL_SHENGWANGXUQIU]);
            puGong = Convert.ToInt32(data[Enum_JiangLing.EXCEL_PUGONG]);
            skill = Convert.ToInt32(data[Enum_JiangLing.EXCEL_SKILL]);
            zhaoMuDongHua = Convert.ToInt32(data[Enum_JiangLing.EXCEL_ZHAOMUDONGHUA]);
            shuXing = data[Enum_JiangLing.EXCEL_SHUXING].ToString();
            tianFuShuXing = data[Enum_JiangLing.EXCEL_TIANFUSHUXING].ToString();
            general_body = Convert.ToInt32(data[Enum_JiangLing.EXCEL_GENERAL_BODY]);

            jin_jie_id = Convert.ToInt32(data[Enum_JiangLing.EXCEL_JIN_JIE_ID]);
            jin_jie_need_level = Convert.ToInt32(data[Enum_JiangLing.EXCEL_JIN_JIE_NEED_LEVEL]);
            jin_jie_need_dao_ju = data[Enum_JiangLing.EXCEL_JIN_JIE_NEED_DAO_JU].ToString();
            jin_jie_need_jiang_ling = data[Enum_JiangLing.JIN_JIE_NEED_JIANG_LING].ToString();
            passiveSkill = data[Enum_JiangLing.EXCEL_PASSIVE_SKILL].ToString();
            idZuZhong = Convert.ToInt32(data[Enum_JiangLing.EXCEL_ID_ZU_ZHONG]);
            dui_yin_dao_ju = Convert.ToInt32(data[Enum_JiangLing.EXCEL_DUI_YIN_DAO_JU]);
            activateNeed = data[Enum_JiangLing.ACTIVATE_NEED].ToString();
            starLevel = Convert.ToInt32(data[Enum_JiangLing.STAR_LEVEL]);
            fenjie = data[Enum_JiangLing.EXCEL_FENJIE].ToString();

            shengXingSkillLeft = Convert.ToInt32(data[Enum_JiangLing.SHENG_XING_SKILL_LEFT]);
            chongsheng = Convert.ToInt32(data[Enum_JiangLing.EXCEL_CHONGSHENG]);
            shengXingSkillRight = Convert.ToInt32(data[Enum_JiangLing.SHENG_XING_SKILL_RIGHT]);
            fuJiangPercent = Convert.ToInt32(data[Enum_JiangLing.FU_JIANG_PERCENT]);
            idExcelFashion = data[Enum_JiangLing.ID_EXCEL_FASHION].ToString();


        }
        public string ShowName
        {
            get
            {
                // For example, name "A" with level 5 gives "【A lv:5】".
                return "【" + name + " lv:" + level + "】";
            }
        }
        public long idServer;
        public int level;
        public long exp;
        public int status;
        public int fighting;
        public int attack;
        public int defense;
        public int skill_attack;
        public int skill_defense;
        public int initial_angry;
        public long bingLi;
        public long totalBingLiMax;
        public long totalBingLiNow;
        public int muBingTime;
        public int fuJiangId;
        public long idServerSuoShu;
        public int wuLi;
        public int zhiLi;
        public int tongShuai;
        public int mapId;
        public int cityId;
        private int _cityId;
        public int statusInCity;
        public int funId;
        public bool isRunning;
        public int chenghao;
        public double GetBingLiPercent()
        {
            // Multiplying by 1.0 makes the division floating-point, so 300 of 1200 gives 0.25. A
            // maximum of 0 gives NaN or Infinity rather than an exception.
            return totalBingLiNow * 1.0 / totalBingLiMax*1.0;
        }
        public void InitServer(ArrayList data)
        {
            // These casts unbox, so each element must already be exactly long or int; for example,
            // a boxed int cast to long throws InvalidCastException.
            idServer = (long)data[Enum_JiangLing.SERVER_ID_SERVER];
            idExcel = (int)data[Enum_JiangLing.SERVER_ID_EXCEL];
            // Runs before the live fields are copied, so the table data matches the idExcel just
            // read.
            InitDB();
            level = (int)data[Enum_JiangLing.SERVER_LEVEL];
            exp = (long)data[Enum_JiangLing.SERVER_EXP];
            status = (int)data[Enum_JiangLing.SERVER_STATUS];
            fighting = (int)data[Enum_JiangLing.SERVER_FIGHTING];
            wuLi = (int)data[Enum_JiangLing.SERVER_WU_LI];
            zhiLi = (int)data[Enum_JiangLing.SERVER_ZHI_LI];
            tongShuai = (int)data[Enum_JiangLing.SERVER_TONG_SHUAI];
            bingLi = (long)data[Enum_JiangLing.SERVER_BINGLI];
            attack = (int)data[Enum_JiangLing.SERVER_ATTACK];
            defense = (int)data[Enum_JiangLing.SERVER_DEFENSE];
            skill_attack = (int)data[Enum_JiangLing.SERVER_SKILL_ATTACK];
            skill_defense = (int)data[Enum_JiangLing.SERVER_SKILL_DEFENSE];
            initial_angry = (int)data[Enum_JiangLing.SERVER_INITIAL_ANGRY];
            mapId = (int)data[Enum_JiangLing.SERVER_MAPID];
            // GetCityName resolves this value into a city name.
            cityId = (int)data[Enum_JiangLing.SERVER_CITYID];
            statusInCity = (int)data[Enum_JiangLing.SERVER_STATUS_IN_CITY];
            totalBingLiMax = (long)data[Enum_JiangLing.SERVER_TOTAL_BING_LI_MAX];
            totalBingLiNow = (long)data[Enum_JiangLing.SERVER_TOTAL_BING_LI_NOW];
            muBingTime = (int)data[Enum_JiangLing.SERVER_MU_BING_TIME];
            fuJiangId = (int)data[Enum_JiangLing.SERVER_FU_JIANG_ID];
            chenghao = (int)data[Enum_JiangLing.CHENGHAO];
        }

        public string GetQualityName()
        {
            // Quality 1 to 6 maps to a color name; any other value gives an empty string.
            switch (quality)
            {
                case 1: return "白";
                case 2: return "绿";
                case 3: return"蓝";
                case 4: return"紫";
                case 5: return "橙";
                case 6: return "红";
            }
            return "";
        }
        public string GetStatusName()
        {
            // STATUS_FIGHTING (0) gives "正常" and STATUS_FIRE (1) gives "上阵"; any other status
            // gives an empty string.
            if (status == Enum_JiangLing.STATUS_FIGHTING)
                return "正常";
            if (status == Enum_JiangLing.STATUS_FIRE)
                return "上阵";
            return "";
        }

        public string GetCityName()
        {
            // Starts as the id text and is replaced by the table name if a row exists. A result of
            // "0" becomes empty, so cityId 0 with no row gives "".
            string name = cityId.ToString();
            List<Object> data = ResManager.GetDataByKey(DBRes.TB_CITY, name);
            if (data != null && data.Count > 0)
                name = data[VoCity.NAME].ToString();

            if (name == "0") return "";
            return name;
        }
        public string GetCityStatus()
        {
            // Codes 1 to 6 have labels, and 4 is the idle state; other codes are returned as
            // numbers.
            switch (statusInCity)
            {
                case 4:
                    return "空闲";
                case 1:
                    return "国战";
                case 2:
                    return "准备";
                case 3:
                    return "等待";
                case 5:
                    return "单挑";
                case 6:
                    return "战斗";
            }
            return statusInCity.ToString();
        }

        public int angry;
        public int passiveDixingAttr;
        public string passDixingSkillDis;

        /// <summary>
        /// Keyed by string; it is not filled in this class.
        /// </summary>
        public Dictionary<string, Object> equipData;


        public int isZhaomu;
        public int isDeath;
        public int soldierNum;
        public int targetCity;
        public int nextCity;
        public bool isBusy;
        private ArrayList _path;
    }
}
