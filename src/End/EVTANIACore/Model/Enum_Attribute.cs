/*
 * Attribute codes used in table data and server replies. They are static fields rather than const,
 * so they cannot be used as switch case labels and must be compared with if, as BuildInfo does.
 * Several names share one value: 202, 203, 204, 207, 219 and 223 each appear under a plain name
 * and again under a FIGHT_ name, so either name matches the same code. Some codes also differ only
 * in group, such as JUN_GONG 1015 and GONGXUN 189.
 */
namespace End.EVTANIACore.Model
{
    public class Enum_Attribute
    {
        public static int SEX_NAN = 11;
        public static int SEX_NV = 12;
        public static int LEVEL = 101;
        public static int EXP = 102;
        public static int SPEED_MAP = 112;
        public static int WOOD = 109;
        public static int FOOD = 110;
        public static int IRON = 111;
        public static int MONEY = 107;
        public static int SILVER = 108;
        public static int VIP_LEVEL = 105;
        public static int VIP_EXP = 106;
        public static int SHENG_WANG = 116;
        public static int TOTAL_FIGHTING = 104;
        public static int BING_LI_SHANG_XIAN = 202;
        public static int ATTACK = 203;
        public static int FIGHTING = 103;
        public static int DEFENSE = 204;
        public static int ZHUANGBEI = 114;
        public static int DAOJU = 115;
        public static int WEIWANG = 154;
        public static int GONGXUN = 189;
        public static int XUNBAOKA = 196;
        /// <summary>
        /// Four-digit codes, outside the three-digit range used by most attributes.
        /// </summary>
        public static int MEIJIU = 1001;
        public static int SHUHUA = 1002;
        public static int BAOMA = 1003;
        public static int DIAN_QUAN = 117;
        public static int LIQUAN_DUIHUANQUAN = 118;
        public static int JIANGLING = 119;
        public static int JIANG_HUN = 190;
        public static int SPEED_GENERAL = 207;
        public static int SPEED_SOCIAL = 223;
        public static int NU_QI = 219;
        /// <summary>
        /// The speed codes 120 to 123 and max codes 130 to 133 list silver, wood, food and iron in
        /// the same order, so each max code equals its speed code plus 10; for example, wood speed
        /// 121 pairs with wood max 131. BuildInfo uses these to sort output pairs into chanLiang or
        /// chuLiang.
        /// </summary>
        public static int SILVER_SPEED = 120;
        public static int WOOD_SPEED = 121;
        public static int FOOD_SPEED = 122;
        public static int IRON_SPEED = 123;
        public static int SILVER_MAX = 130;
        public static int WOOD_MAX = 131;
        public static int FOOD_MAX = 132;
        public static int IRON_MAX = 133;
        /// <summary>
        /// FIGHT_ codes repeat values defined above: 202 matches BING_LI_SHANG_XIAN and 219 matches
        /// NU_QI.
        /// </summary>
        public static int FIGHT_BINGLISHANGXIAN = 202;
        public static int FIGHT_DANGQIANBINGLI = 201;
        public static int FIGHT_NUQI = 219;
        public static int FIGHT_WUJIANGSHUDU = 207;
        public static int FIGHT_XIAOBINGSHUDU = 223;
        public static int FIGHT_GONGJI = 203;
        public static int FIGHT_FANGYU = 204;
        public static int FIGHT_JINENGGONGJI = 208;
        public static int FIGHT_JINENGFANGYU = 209;
        public static int FIGHT_WULI = 210;
        public static int FIGHT_ZHILI = 211;
        public static int FIGHT_TONGSHUAI = 212;
        public static int FIGHT_SHANGHAIJIACHENG = 215;
        public static int FIGHT_SHANGHAIJIANMIAN = 216;
        public static int FIGHT_QIBINGJIACHENG = 238;
        public static int FIGHT_QIANGBINGJIACHENG = 239;
        public static int FIGHT_DUNBINGJIACHENG = 240;
        public static int FIGHT_GONGBINGJIACHENG = 241;
        public static int FIGHT_GONGFANGJIACHENG = 236;
        public static int FIGHT_SHOUFANGJIACHENG = 237;
        public static int FIGHT_MIANYIJILV = 227;
        public static int FIGHT_DIDANGJINENGJILV = 214;
        public static int FIGHT_JINENG_SHANGHAI_JIANMIAN = 222;
        public static int BAOZANG_JIEFEN = 1010;
        public static int CAI_YUN = 198;
        public static int JUN_GONG = 1015;
    }
}
