/*
 * Plain holder for the player's country state: funds, cooldowns, order and ban counts, office,
 * technology levels, country level and experience. It has no logic of its own, and values are
 * assigned by other code. Most counts are int and most raw lists are untyped ArrayLists, so
 * callers must know each element's layout.
 */
using End.EVTANIACore.ResService;
using System.Collections;
namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 国家的模型
    /// </summary>
    public class CountryInfo
    {
        /// <summary>
        /// Does nothing, so every field keeps its default (0 or null) until assigned.
        /// </summary>
        public CountryInfo()
        {

        }
        /// <summary>
        /// Raw list as received; its element layout is not defined here.
        /// </summary>
        public ArrayList countryData;
        public int countryMoney;
        public int yuanbao_leftTime;
        public int yinzi_CD;
        /// <summary>
        /// Stored as int rather than bool.
        /// </summary>
        public int isCanJuanxian;
        public string zhaoshuStr;
        public string guowangInfo;
        public ArrayList guangzhiData;
        public ArrayList jinengDic;
        public ArrayList fazhanArr;
        public int country_office;
        public int isGetFengLu;
        private int _isGetFengLu;
        /// <summary>
        /// 剩余招降令免费次数
        /// </summary>
        public int zhengzhaoling_counts;
        /// <summary>
        /// 剩余招降令元宝次数
        /// </summary>
        public int zhengzhaoling_yuanbao_counts;
        /// <summary>
        /// 免费解禁令次数
        /// </summary>
        public int jiebinling_mianfei;
        /// <summary>
        /// 元宝解禁令次数
        /// </summary>
        public int jiebinling_yuanbao;
        /// <summary>
        /// Sits alongside the other jiebinling counts.
        /// </summary>
        public int jiebinling_tuji;
        /// <summary>
        /// 解禁令单挑次数
        /// </summary>
        public int jiebinling_dantiao;
        /// <summary>
        /// 效劳将领的次数
        /// </summary>
        public int gongxu_counts;
        public ArrayList junling_data;
        /// <summary>
        /// 禁止列表
        /// </summary>
        public ArrayList jinzuData;
        /// <summary>
        /// Count kept separately from jinzuData; nothing here keeps the two in step.
        /// </summary>
        public int jinzuCounts;
        /// <summary>
        /// 当前禁止的国家
        /// </summary>
        public long cur_jinzu_id;
        /// <summary>
        /// 当前禁止的状态
        /// </summary>
        public int jinzu_status;
        public ArrayList guowang_name;
        /// <summary>
        /// keji_1_big with keji_1, and keji_2_big with keji_2, form two pairs of numbers.
        /// </summary>
        public int keji_1_big;
        public int keji_1;
        public int keji_2_big;
        public int keji_2;
        /// <summary>
        /// 土城的数量
        /// </summary>
        public int tucheng_counts;
        /// <summary>
        /// 国家的等级
        /// </summary>
        public  int cur_lv;
        /// <summary>
        /// 国家的经验
        /// </summary>
        public  int cur_exp;
        /// <summary>
        /// 任命大将军的类型
        /// </summary>
        public int cefengType;
    }
}
