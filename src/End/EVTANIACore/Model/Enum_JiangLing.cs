namespace End.EVTANIACore.Model
{
    /// <summary>
    /// Position constants for general data, in three independent groups that each restart at 0.
    /// EXCEL_ positions index a table row in InitDB, SERVER_ positions index a server list in
    /// InitServer, and FU_JIANG_ positions index a deputy-general list. The same number means a
    /// different field depending on the list. The class also holds status and type codes.
    /// </summary>
    public class Enum_JiangLing
    {
        public static int EXCEL_NAME = 0;
        public static int EXCEL_TYPE = 1;
        public static int EXCEL_QUALITY = 2;
        public static int EXCEL_BINGZHONG = 3;
        public static int EXCEL_ZHAOMUDENGJI = 4;
        public static int EXCEL_SHENGWANGXUQIU = 5;
        public static int EXCEL_PUGONG = 6;
        public static int EXCEL_SKILL = 7;
        public static int EXCEL_ZHAOMUDONGHUA = 8;
        public static int EXCEL_SHUXING = 9;
        public static int EXCEL_TIANFUSHUXING = 10;
        public static int EXCEL_GENERAL_BODY = 11;
        /// <summary>
        /// The table positions jump from 11 to 13, so position 12 is never read.
        /// </summary>
        public static int EXCEL_JIN_JIE_ID = 13;
        public static int EXCEL_JIN_JIE_NEED_LEVEL = 14;
        public static int EXCEL_JIN_JIE_NEED_DAO_JU = 15;
        /// <summary>
        /// Some table positions lack the EXCEL_ prefix, such as JIN_JIE_NEED_JIANG_LING,
        /// ACTIVATE_NEED and STAR_LEVEL.
        /// </summary>
        public static int JIN_JIE_NEED_JIANG_LING = 16;
        public static int EXCEL_PASSIVE_SKILL = 17;
        public static int EXCEL_ID_ZU_ZHONG = 18;
        public static int EXCEL_DUI_YIN_DAO_JU = 19;
        public static int ACTIVATE_NEED = 20;
        public static int STAR_LEVEL = 21;
        public static int EXCEL_FENJIE = 22;
        public static int SHENG_XING_SKILL_LEFT = 23;
        public static int EXCEL_CHONGSHENG = 24;
        public static int SHENG_XING_SKILL_RIGHT = 25;
        public static int FU_JIANG_PERCENT = 26;
        /// <summary>
        /// The positions jump from 26 to 28, so position 27 is never read.
        /// </summary>
        public static int ID_EXCEL_FASHION = 28;
        public static int SERVER_ID_SERVER = 0;
        public static int SERVER_ID_EXCEL = 1;
        public static int SERVER_LEVEL = 2;
        public static int SERVER_EXP = 3;
        public static int SERVER_STATUS = 4;
        public static int SERVER_FIGHTING = 5;
        public static int SERVER_WU_LI = 6;
        public static int SERVER_ZHI_LI = 7;
        public static int SERVER_TONG_SHUAI = 8;
        public static int SERVER_BINGLI = 9;
        public static int SERVER_ATTACK = 10;
        public static int SERVER_DEFENSE = 11;
        public static int SERVER_SKILL_ATTACK = 12;
        public static int SERVER_SKILL_DEFENSE = 13;
        public static int SERVER_INITIAL_ANGRY = 14;
        public static int SERVER_MAPID = 15;
        public static int SERVER_CITYID = 16;
        public static int SERVER_STATUS_IN_CITY = 17;
        public static int SERVER_TOTAL_BING_LI_MAX = 18;
        public static int SERVER_TOTAL_BING_LI_NOW = 19;
        public static int SERVER_MU_BING_TIME = 20;
        public static int SERVER_FU_JIANG_ID = 21;
        /// <summary>
        /// A server list position, read by InitServer, despite lacking the SERVER_ prefix.
        /// </summary>
        public static int CHENGHAO = 22;
        /// <summary>
        /// Positions in a deputy-general list, where position 2 holds the owning general's server
        /// id.
        /// </summary>
        public static int FU_JIANG_SERVER_ID_SERVER = 0;
        public static int FU_JIANG_SERVER_ID_EXCEL = 1;
        public static int FU_JIANG_SERVER_ID_SERVER_SUO_SHU = 2;
        public static int FU_JIANG_SERVER_LEVEL = 3;
        public static int FU_JIANG_SERVER_EXP = 4;
        public static int FU_JIANG_WU_LI = 5;
        public static int FU_JIANG_ZHI_LI = 6;
        public static int FU_JIANG_TONG_SHUAI = 7;
        /// <summary>
        /// Status values checked by GetStatusName.
        /// </summary>
        public static int STATUS_FIGHTING = 0;
        public static int STATUS_FIRE = 1;
        /// <summary>
        /// Type codes, distinct from the position constants above.
        /// </summary>
        public static int TYPE_WU_JIANG = 1;
        public static int TYPE_FU_JIANG = 2;
    }
}
