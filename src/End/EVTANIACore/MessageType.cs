/*
 * Gives every message that client and server exchange a fixed integer code, so that both ends
 * agree on what the number at the head of a packet means. Each member is a public static int with
 * no logic attached; callers read the values through the class name, and the class keeps no
 * instance state. Codes are grouped by #region into feature blocks, and most blocks hold one
 * contiguous run of numbers. Within a block, a CG entry and a GC entry with the same suffix
 * usually form a pair, with the CG number odd and the GC number one above it, such as 301 and 302.
 * Some numbers are assigned to more than one name, so code that branches on the number alone
 * treats those names as one.
 */
namespace End.EVTANIACore
{
    /// <summary>
    /// Holds only static integer fields. Because they are fields and not const, their values are
    /// read at runtime and cannot appear as case labels in a C# switch statement, so dispatch on
    /// them needs if/else chains or a lookup keyed by the value.
    /// </summary>
    public class MessageType
    {
        /// <summary>
        /// The constructor is empty and has no use, since every member is static and an instance
        /// reaches nothing that the type name does not.
        /// </summary>
        public MessageType() { }
        #region system
        /// <summary>
        /// 90 is the lowest code in the table. The system and GM entries sit below 100, and the
        /// login block near the end of the class starts at 101.
        /// </summary>
        public static int GC_SERVER_ERROR = 90;
        /// <summary>
        /// Carries an odd number despite its GC prefix, so a number's parity does not reliably tell
        /// which way a message travels.
        /// </summary>
        public static int GC_EXIT_ROBOT = 91; // 机器人验证错误
        //为了测试gm客户端 
        public static int CG_GM_CLEAN_ROOM = 93;
        /// <summary>
        /// Here the GC entry (94) sits one below its CG namesake (95), which is the reverse of the
        /// usual request-then-reply order.
        /// </summary>
        public static int GC_GM_ROOM = 94;
        public static int CG_GM_ROOM = 95;
        /// <summary>
        /// 99 has no GC entry at 100. The server-side GM command pair uses 97 and 98 just below it.
        /// </summary>
        public static int CG_GM_COMMAND = 99;
        /// <summary>
        /// 97 and 98 follow the common layout, with the odd CG request and the GC reply one higher.
        /// </summary>
        public static int CG_GM_COMMAND_SERVER = 97;
        public static int GC_GM_COMMAND_SERVER = 98;
        /// <summary>
        /// 107 sits between the create-role pair (105/106) in the login block and GC_HERO_INFO
        /// (108), so the numbers around it span two regions.
        /// </summary>
        public static int CG_LOAD_ASSETS_OK = 107;
        #endregion

        #region 武将系統
        /// <summary>
        /// The only readonly field in the class. It can be assigned only in this class's static
        /// initializer or static constructor, while every other code here is a plain static field
        /// that any code can overwrite.
        /// </summary>
        public static readonly int GC_HERO_INFO = 108;
        /// <summary>
        /// 109 falls between the hero info codes 108 and 110 and has no GC counterpart. The
        /// heartbeat used inside the blood-battle block is a separate code, 811.
        /// </summary>
        public static int CG_HEARTBEAT = 109;
        public static int GC_HERO_INFO_UDPATE = 110;

        /// <summary>
        /// A CG-only code with no reply number assigned next to it.
        /// </summary>
        public static int CG_SOUND_OPEN_AND_CLOSE = 167;

        // 自動戰鬥相關
        public static int CG_USE_GUN_MU = 115;
        /// <summary>
        /// The two battle-aid pairs follow the usual layout: 115 is answered by 116, and 117 by
        /// 118.
        /// </summary>
        public static int GC_USE_GUN_MU = 116; // 古木
        public static int CG_USE_JIAN_TA = 117;
        public static int GC_USE_JIAN_TA = 118;//箭塔

        /// <summary>
        /// 164 and 166 are GC-only entries, which the server sends without a matching CG request
        /// code in this table.
        /// </summary>
        public static int GC_ACTIVITY_OPEN = 164;
        public static int GC_ACTIVITY_OVER = 166;

        /// <summary>
        /// The 168–170 run continues after this region: CG_SHIJIEJIANGLI_SEND takes 171, and the
        /// merge-server renaming codes take 173 to 180.
        /// </summary>
        public static int GC_KUA_FU_CONNECT = 168;
        public static int CG_KUA_FU_ENTER = 169;
        public static int GC_KUA_FU_ENTER = 170;

        #endregion

        #region 教學副本
        /// <summary>
        /// The block uses 200, 201 and 203. Nothing in this table is assigned 202, so neither CG
        /// request here has a GC reply with the same suffix.
        /// </summary>
        public static int GC_NEW_HAND_PLOT = 200;
        public static int CG_NEW_HAND_PLOT_FIRST_FIGTHING = 201;
        public static int CG_NEW_HAND_PLOT_END = 203;
        #endregion

        #region 建築系統
        // 建築系统
        public static int GC_BUILD_INFO = 300;

        /// <summary>
        /// Each building action is a CG odd/GC even pair with the reply one above the request:
        /// 301/302, 303/304, 305/306, 307/308 and 309/310.
        /// </summary>
        public static int CG_BUILD_LEVEL_UP = 301;
        public static int GC_BUILD_LEVEL_UP = 302;

        public static int CG_BUILD_SUCCESS = 303;
        public static int GC_BUILD_SUCCESS = 304;

        public static int CG_BUILD_FAST = 305;
        public static int GC_BUILD_FAST = 306;

        public static int CG_BUILD_FAST_ALL = 307;
        public static int GC_BUILD_FAST_ALL = 308;

        public static int CG_BUILD_LIST_BUY = 309;
        public static int GC_BUILD_LIST_BUY = 310;

        /// <summary>
        /// 314 and 315 sit next to each other, but their suffixes differ, so they are not a
        /// request/reply pair like the ones above.
        /// </summary>
        public static int GC_BUILD_GENERATE = 314;
        public static int CG_BUILD_GAIZHAO = 315;

        /// <summary>
        /// 311 and 312 come after 314 and 315 in the source, so declaration order here does not
        /// follow numeric order.
        /// </summary>
        public static int CG_MU_BING = 311;
        public static int GC_MU_BING = 312;
        #endregion

        #region 聊天系统
        /// <summary>
        /// The chat block uses 351 to 357.
        /// </summary>
        public static int CG_CHAT_MESSAGE = 351;
        public static int GC_CHAT_MESSAGE = 352;
        public static int CG_SHIELDPLAYER = 353;
        /// <summary>
        /// The private-chat request is 357 while its same-suffix reply is 356, so in this pair the
        /// reply number is lower than the request.
        /// </summary>
        public static int CG_CHAT_SHI_LIAO = 357;
        public static int GC_CHAT_SHI_LIAO = 356;
        #endregion

        #region 將領系統
        /// <summary>
        /// 450 opens this block, but 451 belongs to CG_ZHAO_MU in a later region, and its
        /// same-suffix reply GC_JIANG_LING_ZHAO_MU (452) is declared here. Regions therefore do not
        /// own closed number ranges.
        /// </summary>
        public static int GC_JIANG_LING_DATA_LIST = 450;

        public static int GC_JIANG_LING_ZHAO_MU = 452;
        /// <summary>
        /// 453 and 454 keep the JIANG_LIANG spelling. Searches for this feature also need to match
        /// the JIANG_LING spelling used by its neighbours.
        /// </summary>
        public static int CG_JIANG_LIANG_UPGRADE = 453;
        public static int GC_JIANG_LIANG_UPGRADE = 454;

        public static int CG_JIANG_LING_JIE_GU = 455;
        public static int GC_JIANG_LING_JIE_GU = 456;

        public static int CG_JIANG_LING_CHANGE = 457;
        public static int GC_JIANG_LING_CHANGE = 458;

        /// <summary>
        /// 465 has no GC reply with the same suffix. The next number, 466, belongs to
        /// GC_FU_JIANG_PUT_ON_TAKE_OFF.
        /// </summary>
        public static int CG_JIANG_LING_CHANGE_GUI_DUI = 465;


        /// <summary>
        /// 460 and 462 are GC-only updates. The 459 between them is CG_ZHAO_MU_NEW_HAND in another
        /// region, and 461 is not assigned here.
        /// </summary>
        public static int GC_JIANG_LING_ATTRIBUTE_UPDATE = 460;
        public static int GC_JIANG_LING_STATUS_UPDATE = 462;

        public static int CG_JIANG_LING_GUI_DUI = 463;
        public static int GC_JIANG_LING_GUI_DUI = 464;

        // 副將相關
        public static int GC_FU_JIANG_PUT_ON_TAKE_OFF = 466;
        /// <summary>
        /// 467 is also assigned to CG_FU_JIANG_ACTIVATE further down this region, so a receiver
        /// matching on 467 cannot separate the two names.
        /// </summary>
        public static int CG_FU_JIANG_PUT_ON = 467;
        public static int GC_FU_JIANG_PUT_ON = 468;
        public static int CG_FU_JIANG_CHANGE = 469;
        public static int GC_FU_JIANG_CHANGE = 470;
        public static int CG_FU_JIANG_TAKE_OFF = 471;
        public static int GC_FU_JIANG_TAKE_OFF = 472;
        /// <summary>
        /// 473 has no GC reply of the same suffix. 474 is GC_JIANG_LING_FASHION_DATA, declared
        /// below.
        /// </summary>
        public static int CG_WU_JIANG_SELETE = 473;
        /// <summary>
        /// 476, the reply here, is also the value of GC_GET_JIANG_LING, so both names arrive as the
        /// same code.
        /// </summary>
        public static int CG_FU_JIANG_JIN_JIE = 475;
        public static int GC_FU_JIANG_JIN_JIE = 476;

        /// <summary>
        /// A GC-only code. 477 is not assigned anywhere in this table.
        /// </summary>
        public static int GC_JIANG_LING_MU_BING = 478;

        // 副將戰鬥產生新一輪的戰鬥數據
        public static int GC_FU_JIANG_ATTRIBUTE_UPDATE = 480;

        /// <summary>
        /// Shares 467 with CG_FU_JIANG_PUT_ON. Whichever of the two names a sender uses, the packet
        /// carries the same number.
        /// </summary>
        public static int CG_FU_JIANG_ACTIVATE = 467;
        /// <summary>
        /// 484 is also GC_JIANG_LING_FASHION_ACTIVATE, declared a few entries below.
        /// </summary>
        public static int GC_FU_JIANG_TUO_XIA = 484;
        /// <summary>
        /// 485 and 486 are also the fashion put-on/take-off pair declared below, so each of these
        /// numbers stands for two names in this table.
        /// </summary>
        public static int CG_FU_JIANG_SELETE_WU_JIANG = 485;
        public static int GC_FU_JIANG_SELETE_WU_JIANG = 486;

        // 將領時裝
        public static int CG_JIANG_LING_FASHION_ACTIVATE = 483;
        /// <summary>
        /// The fashion codes 483–486 overlap the FU_JIANG entries above at 484, 485 and 486. Only
        /// 483 is assigned to a single name.
        /// </summary>
        public static int GC_JIANG_LING_FASHION_ACTIVATE = 484;
        public static int CG_JIANG_LING_FASHION_PUT_ON_TAKE_OFF = 485;
        public static int GC_JIANG_LING_FASHION_PUT_ON_TAKE_OFF = 486;
        /// <summary>
        /// 474 and 476 are GC-only here. 476 also belongs to GC_FU_JIANG_JIN_JIE.
        /// </summary>
        public static int GC_JIANG_LING_FASHION_DATA = 474;
        public static int GC_GET_JIANG_LING = 476;

        // 將領進化
        public static int CG_JIANG_LING_SHEN_QI = 1251;
        /// <summary>
        /// The SHEN_QI codes sit at 1251–1254, far outside the 450–499 run used by the rest of this
        /// region. 1253 is not assigned here, so 1254 has no CG partner.
        /// </summary>
        public static int GC_JIANG_LING_SHEN_QI = 1252;
        public static int GC_JIANG_LING_SHEN_QI_DATA = 1254;

        // 將星錄
        public static int CG_JIANGXINGPU_JIHUO = 487;
        /// <summary>
        /// 487 and 488 are also CG_JIANG_LING_ACTIVATE and GC_JIANG_LING_ACTIVATE in the summoning
        /// region below.
        /// </summary>
        public static int GC_JIANGXINGPU_JIHUO = 488;
        /// <summary>
        /// 497 and 498 follow the usual odd-request, even-reply layout.
        /// </summary>
        public static int CG_JIANGXINGPU_OPEN = 497;
        public static int GC_JIANGXINGPU_OPEN = 498;

        #endregion

        #region 招募系统
        /// <summary>
        /// The request is declared here, but the reply with the same suffix, GC_JIANG_LING_ZHAO_MU
        /// (452), is declared in the region above.
        /// </summary>
        public static int CG_ZHAO_MU = 451;
        /// <summary>
        /// 482 is also GC_JIANGLING_CHENGHAO_INFO in the title region below.
        /// </summary>
        public static int GC_ZHAO_MU_TIMES = 482;
        /// <summary>
        /// 459 has no GC entry at 460 with a matching suffix. 460 is
        /// GC_JIANG_LING_ATTRIBUTE_UPDATE.
        /// </summary>
        public static int CG_ZHAO_MU_NEW_HAND = 459;
        #endregion

        #region 召喚將領
        /// <summary>
        /// Shares 487 and 488 with the JIANGXINGPU pair declared earlier.
        /// </summary>
        public static int CG_JIANG_LING_ACTIVATE = 487;
        public static int GC_JIANG_LING_ACTIVATE = 488;

        /// <summary>
        /// A GC-only code. 489 is not assigned anywhere in this table.
        /// </summary>
        public static int GC_JIANG_LING_HP_UPDATE = 490;


        /// <summary>
        /// The 493/494 pair is declared before 491/492, which again shows that source order does
        /// not follow numeric order.
        /// </summary>
        public static int CG_JIANG_LING_SHENG_XING_NEXT = 493;
        public static int GC_JIANG_LING_SHENG_XING_NEXT = 494;

        public static int CG_JIANG_LING_SHENG_XING = 491;
        public static int GC_JIANG_LING_SHENG_XING = 492;

        /// <summary>
        /// A GC-only code at 496. 495 is not assigned here.
        /// </summary>
        public static int GC_JIANG_LING_DELETE = 496;
        #endregion

        #region 主角stuff
        // 主公
        public static int GC_HERO_EVENT = 550;

        // 广播
        public static int GC_BROADCAST_NOTICE = 552; //各个系统自己管理
        /// <summary>
        /// The 550–554 entries are all GC. No CG code in this table falls between 550 and 555.
        /// </summary>
        public static int GC_BROADCAST_BACKSTAGE = 554; // 后台发的滚动公告
        #endregion

        #region 将领称号
        /// <summary>
        /// 479–482 reuse numbers from other regions: 480 is also GC_FU_JIANG_ATTRIBUTE_UPDATE, and
        /// 482 is also GC_ZHAO_MU_TIMES.
        /// </summary>
        public static int CG_JIANGLING_CHENGHAO = 479;
        public static int GC_JIANGLING_CHENGHAO = 480;
        public static int CG_JIANGLING_CHENGHAO_INFO = 481;
        public static int GC_JIANGLING_CHENGHAO_INFO = 482;

        #endregion

        #region 世界地圖
        /// <summary>
        /// The world map block uses the 600–689 range, including the nested block further down.
        /// </summary>
        public static int GC_WORLDMAP_INFO = 600;

        public static int CG_WORLDMAP_ROUTE = 601;
        public static int GC_WORLDMAP_ROUTE = 602;
        /// <summary>
        /// 632 is grouped with the route pair 601/602 in the source, although numerically it falls
        /// between 630 and 634.
        /// </summary>
        public static int GC_WORLDMAP_ROUTE_FAILER = 632;

        public static int CG_WORLDMAP_MOVE_TONGBU = 603;
        public static int GC_WORLDMAP_MOVE_TONGBU = 604;
        /// <summary>
        /// 608, 610, 612 and 614 are GC-only codes with no CG request number just below them.
        /// </summary>
        public static int GC_WORLDMAP_COUNTRY = 608;// 相同国家
        public static int GC_WORLDMAP_STATUS = 610; // 武将状态变化 隐藏武将状态
        public static int GC_WORLDMAP_PLAYER_ROUTE = 612;//玩家寻路
        public static int GC_WORLDMAP_GENERAL_CITY = 614;
        /// <summary>
        /// 615/616 through 623/624 are consecutive request/reply pairs, each with the reply one
        /// above the request.
        /// </summary>
        public static int CG_WORLDMAP_CITY_FIGHT_INFO = 615;
        public static int GC_WORLDMAP_CITY_FIGHT_INFO = 616;
        public static int CG_WORLDMAP_JIE_BING = 617;
        public static int GC_WORLDMAP_JIE_BING = 618;
        public static int CG_WORLDMAP_TU_JING = 619;
        public static int GC_WORLDMAP_TU_JING = 620;
        public static int CG_WORLDMAP_DAN_TIAO = 621;
        public static int GC_WORLDMAP_DAN_TIAO = 622;
        public static int CG_WORLDMAP_CHE_TUI = 623;
        public static int GC_WORLDMAP_CHE_TUI = 624;
        /// <summary>
        /// 626 and 628 are GC-only, with 625 and 627 not assigned in this table.
        /// </summary>
        public static int GC_WORLDMAP_FIGHT_MEMBER_DEL = 626;
        public static int GC_WORLDMAP_FIGHT_MEMBER_ADD = 628;

        /// <summary>
        /// 649 and 650 are adjacent, but their suffixes differ. 651 is CG-only.
        /// </summary>
        public static int CG_WORLDMAP_SEE_BATTLE = 649;
        public static int GC_WORLDMAP_FIGHT_MEMBER_LIST = 650;
        public static int CG_WORLDMAP_BATTLE_EXIT = 651;
        /// <summary>
        /// 654 is a GC-only code placed between the 649–651 entries and the 657/658 pair.
        /// </summary>
        public static int GC_GENERAL_STATUS_IN_CITY = 654;

        public static int CG_WORLDMAP_MAINCITY = 657;
        public static int GC_WORLDMAP_MAINCITY = 658;

        /// <summary>
        /// The ZHENGZHAOLING entries are split across two ranges: the call pair at 629/630, and the
        /// time, answer and broadcast codes at 660–664.
        /// </summary>
        public static int CG_WORLDMAP_ZHENGZHAOLING_CALL = 629;
        public static int GC_WORLDMAP_ZHENGZHAOLING_CALL = 630;
        public static int GC_WORLDMAP_ZHENGZHAOLING_TIME = 660;
        public static int CG_WORLDMAP_ZHENGZHAOLING_ANSWER = 661;
        public static int GC_WORLDMAP_ZHENGZHAOLING_ANSWER = 662;
        public static int GC_WORLDMAP_ZHENGZHAOLING_BROCAST = 664;

        public static int GC_WORLDMAP_GENERAL_ATTACK_INFO = 666;
        /// <summary>
        /// 667 is answered in name by two GC codes, 668 and 670, neither of which shares its
        /// suffix.
        /// </summary>
        public static int CG_WORLDMAP_MIWU_OPEN = 667;
        public static int GC_WORLDMAP_MIWU_PROGRESS = 668;
        public static int GC_WORLDMAP_MIWU_INFO = 670;

        public static int GC_GENERAL_FUNID = 672;
        /// <summary>
        /// 634 sits among the 63x numbers even though it is declared after 672.
        /// </summary>
        public static int GC_NEWHANDMAP_NAMES = 634;

        #region 坦條相關
        /// <summary>
        /// A region nested inside the world map region, covering 673 to 689.
        /// </summary>
        public static int CG_MAP_CHANGE = 673;
        public static int GC_MAP_BU_INIT = 674;
        public static int GC_MAP_BU_ADD = 676;
        public static int GC_MAP_BU_DEL = 678;

        public static int CG_MAP_DAN_TIAO_EXIT = 679;
        public static int GC_MAP_DAN_TIAO_EXIT = 680;

        public static int GC_CITY_ZHAN_LING = 682;

        public static int GC_WORLDMAP_GENERAL_ZHAN_CHENG = 684;

        public static int GC_WORLDMAP_FIGHTMEMBER_HP = 686;

        /// <summary>
        /// 687 and 689 are CG-only. The table assigns neither 688 nor 690.
        /// </summary>
        public static int CG_WORLDMAP_PATH_CLEAR = 687;

        public static int CG_WORLDMAP_CENTER = 689;

        #endregion

        #endregion

        #region 背包
        /// <summary>
        /// The bag block covers 500 to 536.
        /// </summary>
        public static int GC_BEIBAO_INIT = 500;

        /// <summary>
        /// 501 and 502 are adjacent but carry different suffixes, and the same holds for 503 and
        /// 504.
        /// </summary>
        public static int CG_BEIBAO_SALE = 501;
        public static int GC_BEIBAO_DEL = 502;

        public static int CG_BEIBAO_BUY = 503;
        public static int GC_BEIBAO_UPDATE = 504;

        public static int CG_BEIBAO_KUOZHAN = 505;
        public static int GC_BEIBAO_KUOZHAN = 506;

        public static int GC_BEIBAO_TIPS = 508;
        public static int GC_BEIBAO_RESET = 510;

        /// <summary>
        /// The DAOJU entries at 530–536 continue the bag block after a gap of unassigned numbers
        /// from 511 to 529.
        /// </summary>
        public static int GC_DAOJU_INFO = 530;
        public static int CG_DAOJU_SHIYONG = 531;
        public static int GC_DAOJU_SHIYONG = 532;

        public static int GC_DAOJU_USEDCOUNT = 534;
        public static int GC_DAOJU_BAOXIANG_OPEN = 536;
        #endregion

        #region 郵件系統
        /// <summary>
        /// The mail block covers 400 to 408.
        /// </summary>
        public static int GC_MAIL_GET_NEW_MAIL = 400;
        public static int CG_MAIL_OPEN_PAGE = 401;
        public static int GC_MAIL_OPEN_PAGE = 402;
        public static int CG_MAIL_GET_ENCLOSURE = 403;
        public static int GC_MAIL_GET_ENCLOSURE = 404;
        /// <summary>
        /// 405 is CG-only by suffix. The GC entry one above it, 406, carries a different suffix.
        /// </summary>
        public static int CG_MAIL_DELETE_MAIL_CLOSE_UI = 405;
        public static int GC_MAIL_GET_NEW_MAIL_INFO = 406;
        public static int CG_MAIL_DELETE_MAIL = 407;
        public static int GC_MAIL_DELETE_MAIL = 408;
        #endregion

        #region 國家信息 作戰信息
        /// <summary>
        /// The country block covers 700 to 725, mostly as consecutive request/reply pairs.
        /// </summary>
        public static int GC_COUNTRY_NEW_INFO_CHANGE = 700;
        public static int CG_COUNTRY_OPEN_XINXI = 701;
        public static int GC_COUNTRY_OPEN_XINXI = 702;
        public static int CG_COUNTRY_OPEN_GUANZHI = 703;
        public static int GC_COUNTRY_OPEN_GUANZHI = 704;
        public static int CG_COUNTRY_OPEN_KEJI = 705;
        public static int GC_COUNTRY_OPEN_KEJI = 706;
        public static int CG_COUNTRY_OPEN_FAZHAN = 707;
        public static int GC_COUNTRY_OPEN_FAZHAN = 708;
        public static int CG_COUNTRY_JUANXIAN = 709;
        public static int GC_COUNTRY_JUANXIAN = 710;
        public static int CG_COUNTRY_XUEXI_KEJI = 711;
        public static int GC_COUNTRY_XUEXI_KEJI = 712;
        public static int CG_COUNTRY_XIUGAI_ZHAOSHU = 713;
        public static int GC_COUNTRY_XIUGAI_ZHAOSHU = 714;
        public static int CG_COUNTRY_FAZHAN_TISHENG = 715;
        public static int GC_COUNTRY_FAZHAN_TISHENG = 716;
        public static int CG_COUNTRY_GUANZHI_SHENGJI = 717;
        public static int GC_COUNTRY_GUANZHI_SHENGJI = 718;
        public static int CG_COUNTRY_LINGQU_FENGLU = 719;
        public static int GC_COUNTRY_LINGQU_FENGLU = 720;
        public static int GC_COUNTRY_GUANZHI_INFO = 722;
        public static int GC_COUNTRY_SELF_INFO = 724;
        /// <summary>
        /// 725 has no GC entry at 726 in this table.
        /// </summary>
        public static int CG_COUNTRY_JIECHU_GUANZHI = 725;
        #endregion

        #region 徵召軍令相關
        /// <summary>
        /// 730–746 continue straight after the country block, which ends at 725.
        /// </summary>
        public static int GC_CHENGCHI_JUNLING_INFO = 730;
        public static int CG_USE_JUNLING = 731;
        public static int GC_USE_JUNLING = 732;
        public static int CG_JIECHU_JINZU = 733;
        public static int GC_JIECHU_JINZU = 734;
        public static int CG_WEIFAN_JUNLING_LIST = 735;
        public static int GC_WEIFAN_JUNLING_LIST = 736;

        public static int CG_JINZU_ROLE = 737;
        public static int GC_JINZU_ROLE = 738;
        public static int GC_COUNTRY_YIJINGZU = 740;

        public static int CG_JUNLING_DELETE = 741;
        public static int GC_JUNLING_DELETE = 742;

        public static int GC_COUNTRY_INFO_UPDATE = 744;
        public static int GC_JIECHU_TIME_CD = 746;
        #endregion

        #region 相关
        /// <summary>
        /// The 750–756 range follows the usual layout, with GC-only pushes at 750 and 752 followed
        /// by two request/reply pairs.
        /// </summary>
        public static int GC_GUOZHANHONGBAO_SHOWICON = 750;
        public static int GC_GUOZHANHONGBAO_SHOWINFO = 752;
        public static int CG_GUOZHANHONGBAO_QIANG = 753;
        public static int GC_GUOZHANHONGBAO_QIANG = 754;
        public static int CG_GUOZHANHONGBAO_GET = 755;
        public static int GC_GUOZHANHONGBAO_GET = 756;
        #endregion

        #region 战斗相关
        /// <summary>
        /// The fight codes span 570 to 598 and are not declared in numeric order: 578 comes right
        /// after 570.
        /// </summary>
        public static int GC_FIGHT_ADD_BU = 570;
        public static int GC_FIGHT_ADD_BU_HARF = 578;
        public static int CG_FIGHT_LOOK_NOT_GUOZHAN = 571;
        public static int GC_FIGHT_HEART_DATA = 572;
        public static int CG_FIGHT_EXIT = 573;
        /// <summary>
        /// 582 is declared before 579 and 581, although 581 and 582 are adjacent numbers with
        /// different suffixes.
        /// </summary>
        public static int GC_FIGHT_BEGIN = 582;
        public static int CG_FAST_BATTLE = 579;
        public static int GC_FAST_BATTLE = 580;
        public static int CG_FIGHT_AUTO = 575;
        public static int GC_FIGHT_AUTO = 576;
        public static int CG_FIGHT_USE_SKILL = 577;
        public static int CG_FIGHT_KAI_ZHAN = 581;
        public static int GC_FIGHT_RESULT = 584;
        public static int GC_FIGHT_BU_DEL = 586;
        public static int GC_FIGHT_TIPS = 588;
        public static int GC_FIGHT_ANGRY_UPDATE = 590;

        /// <summary>
        /// 592, 594 and 596 are consecutive even GC-only codes.
        /// </summary>
        public static int GC_FIGHT_ZHENG_INFO = 592;
        public static int GC_FIGHT_ZHENG_UPDATE = 594;
        public static int GC_FIGHT_ZHENG_TIAN_XI = 596;

        public static int GC_FIGHT_DEATH_ATTACK = 598;
        #endregion

        #region 血战相关
        /// <summary>
        /// The XUE_ZHAN block covers 800 to 814.
        /// </summary>
        public static int GC_XUE_ZHAN_DATA = 800;

        public static int CG_XUE_ZHAN_START = 801;
        public static int GC_XUE_ZHAN_START = 802;
        public static int CG_XUE_ZHAN_STOP = 803;
        public static int GC_XUE_ZHAN_STOP = 804;

        public static int CG_XUE_ZHAN_USE_MONEY = 805;
        public static int GC_XUE_ZHAN_USE_MONEY = 806;

        public static int CG_XUE_ZHAN_JIANG_LING = 807;
        public static int GC_XUE_ZHAN_JIANG_LING = 808;

        public static int CG_XUE_ZHAN_CHANGE_CITY = 809;

        /// <summary>
        /// 811 has no GC reply with the same suffix.
        /// </summary>
        public static int CG_XUE_ZHAN_HEART_BEAT = 811;
        /// <summary>
        /// Spelled XUN_ZHAN, while the rest of the block uses XUE_ZHAN.
        /// </summary>
        public static int GC_XUN_ZHAN_CANNOT = 814;
        #endregion

        #region 国战
        /// <summary>
        /// The country-fight block covers 822 to 858. The GUOJIABAOZANG codes declared in a later
        /// region fill 844 to 852 inside that span.
        /// </summary>
        public static int GC_COUNTRY_FIGHT_DATA = 822;
        public static int CG_COUNTRY_FIGHT_GET_AWARD = 823;
        public static int GC_COUNTRY_FIGHT_GET_AWARD = 824;

        public static int CG_COUNTRY_FIGHT_PANEL = 827;
        public static int GC_COUNTRY_FIGHT_PANEL = 828;


        public static int CG_COUNTRY_FIGHT_KUAI_SHU = 829;
        public static int GC_COUNTRY_FIGHT_KUAI_SHU = 830;

        // 国战开启相关信息
        public static int GC_COUNTRY_FIGHT_KAI_JIANG_TUO_TU = 832;
        /// <summary>
        /// 832–842 are consecutive even GC-only codes.
        /// </summary>
        public static int GC_COUNTRY_FIGHT_EFFECT = 834;
        public static int GC_COUNTRY_FIGHT_XIU_LU = 836;
        public static int GC_COUNTRY_FIGHT_START = 838;
        public static int GC_COUNTRY_FIGHT_KAIJIANG_NUM = 840;
        public static int GC_COUNTRY_SHOUFUXIANGYANG_BUBING_TIME = 842;

        public static int GC_COUNTRY_FIGHT_LIANG_MENG = 854;
        public static int GC_COUNTRY_FIGHT_CITYS = 856;
        public static int CG_COUNTRY_FIGHT_JIE_MENG = 857;
        public static int GC_COUNTRY_FIGHT_JIE_MENG = 858;
        #endregion

        #region 江陵 装备相关
        /// <summary>
        /// The ZHUANGBEI block covers 1000 to 1018.
        /// </summary>
        public static int GC_ZHUANGBEI_INFO = 1000;
        public static int GC_ZHUANGBEI_SHENSHANG = 1002;

        public static int CG_ZHUANGBEI_CAOZUO = 1003;
        public static int GC_ZHUANGBEI_CAOZUO = 1004;

        public static int CG_ZHUANGBEI_DUOZAO = 1005;
        public static int GC_ZHUANGBEI_DUOZAO = 1006;

        public static int GC_ZHUANGBEI_XILIAN_UPDATE = 1008;
        public static int GC_ZHUANGBEI_INFO_UPDATE = 1010;

        public static int CG_ZHUANGBEI_JINJIE = 1011;
        /// <summary>
        /// 1013 belongs to this block by number, although the ZUOQI codes declared in their own
        /// region start at 1650.
        /// </summary>
        public static int CG_ZUOQI_JINJIE = 1013;

        public static int GC_ZHUANGBEI_GET_NEW = 1014;

        //套裝
        public static int GC_ZHUANGBEI_TAOZHUANG_DATA = 1016;
        public static int GC_ZHUANGBEI_TAOZHUANG_DATA_UPDATE = 1018;
        #endregion

        #region 副本相关
        /// <summary>
        /// The FU_BEN block starts at 900, and the JI_SI, JI_SHI and DIAN_QUAN groups that follow
        /// extend it to 984.
        /// </summary>
        public static int GC_FU_BEN_INFO = 900;

        public static int CG_FU_BEN_FIGHTING = 901;
        public static int GC_FU_BEN_FIGHTING = 902;

        // 祭祀相關
        public static int CG_JI_SI_DATA = 943;
        /// <summary>
        /// The same-suffix reply, 940, is lower than the request, 943.
        /// </summary>
        public static int GC_JI_SI_DATA = 940;

        public static int CG_JI_SI_NEED = 941;
        public static int GC_JI_SI_NEED = 942;

        // 集市
        public static int GC_JI_SHI_DATA = 960;
        /// <summary>
        /// As in the DIAN_QUAN group below, the GC data code (960) comes one before its CG namesake
        /// (961).
        /// </summary>
        public static int CG_JI_SHI_DATA = 961;

        public static int CG_JI_SHI_BUY = 963;
        public static int GC_JI_SHI_BUY = 964;

        public static int GC_JI_SHI_FAN = 966;

        // 点卷市场
        public static int GC_DIAN_QUAN_DATA = 980;
        public static int CG_DIAN_QUAN_DATA = 981;

        public static int CG_DIAN_QUAN_BUY = 983;
        public static int GC_DIAN_QUAN_BUY = 984;

        // 护送粮草
        public static int CG_HU_SONG_LIANG_CAO_PANEL = 1057;
        /// <summary>
        /// The panel reply, 1050, is seven below its request, 1057. The start pair uses 1051/1052.
        /// </summary>
        public static int GC_HU_SONG_LIANG_CAO_PANEL = 1050;

        public static int CG_HU_SONG_LIANG_CAO_TIME_UP = 1059;
        public static int GC_HU_SONG_LIANG_CAO_TIME_UP = 1060;

        /// <summary>
        /// Spelled LINAG in several of these names, while others use LIANG. Searches for this
        /// feature need both spellings.
        /// </summary>
        public static int CG_HU_SONG_LINAG_CAO_START = 1051;
        public static int GC_HU_SONG_LINAG_CAO_START = 1052;

        public static int CG_HU_SONG_LIANG_CAO_JIE = 1053;
        public static int GC_HU_SONG_LIANG_CAO_JIE = 1054;

        public static int CG_HU_SONG_LINAG_CAO_COMPLETE = 1061;
        public static int GC_HU_SONG_LINAG_CAO_COMPLETE = 1062;

        /// <summary>
        /// 1063 and 1065 have no GC reply with the same suffix.
        /// </summary>
        public static int CG_HU_SONG_LINAG_CAO_AWARD = 1063;

        public static int CG_HU_SONG_LIANG_CAO_PANEL_CLOSE = 1065;

        public static int GC_HU_SONG_LINAG_CAO_TIMES = 1068;

        /// <summary>
        /// Spelled LING_CAO here, a third spelling within the same group.
        /// </summary>
        public static int GC_HU_SONG_LING_CAO_TIPS = 1070;
        #endregion

        #region 蛮族
        /// <summary>
        /// The MAN_ZU block covers 1100 to 1108, in four consecutive request/reply pairs after the
        /// GC push at 1100.
        /// </summary>
        public static int GC_MAN_ZU = 1100;
        public static int CG_MAN_ZU_JUAN_XIAN = 1101;
        public static int GC_MAN_ZU_JUAN_XIAN = 1102;
        public static int CG_MAN_ZU_FA_DONG = 1103;
        public static int GC_MAN_ZU_FA_DONG = 1104;
        public static int CG_MAN_ZU_CD = 1105;
        public static int GC_MAN_ZU_CD = 1106;
        public static int CG_MAN_ZU_PANEL = 1107;
        public static int GC_MAN_ZU_PANEL = 1108;
        #endregion

        #region  签到相关
        /// <summary>
        /// 1130–1134 are also assigned to the CHONGZHIZIXUAN names in a later region, so each of
        /// these numbers stands for two names.
        /// </summary>
        public static int GC_QIANDAO_PANEL_INFO = 1130;
        /// <summary>
        /// Spelled QIAODAO in these four names, while the GC push above uses QIANDAO.
        /// </summary>
        public static int CG_QIAODAO_QIANDAO = 1131;
        public static int GC_QIAODAO_QIANDAO = 1132;

        public static int CG_QIAODAO_GET_AWARD = 1133;
        public static int GC_QIAODAO_GET_AWARD = 1134;
        #endregion

        #region  正典相关
        /// <summary>
        /// The ZHENGDIAN block covers 1580 to 1583. 1583 has no GC entry at 1584.
        /// </summary>
        public static int GC_ZHENGDIAN_COUNT = 1580;
        public static int CG_ZHENGDIAN_GET_AWARD = 1581;
        public static int GC_ZHENGDIAN_GET_AWARD = 1582;
        public static int CG_ZHENGDIAN_AWARDTOBAG = 1583;
        #endregion

        #region  天梯相关
        /// <summary>
        /// The arena block covers 1140 to 1160.
        /// </summary>
        public static int GC_ARENA_INFO = 1140;

        public static int CG_ARENA_GETAWARD = 1141;
        public static int GC_ARENA_GETAWARD = 1142;

        public static int CG_ARENA_GETMAXAWARD = 1143;
        public static int GC_ARENA_GETMAXAWARD = 1144;

        public static int CG_ARENA_FIGHT = 1145;
        public static int GC_ARENA_FIGHT = 1146;

        /// <summary>
        /// 1147 has no GC entry at 1148 in this table.
        /// </summary>
        public static int CG_ARENA_OPEN = 1147;

        public static int CG_ARENA_PAYCOUNT = 1149;
        public static int GC_ARENA_PAYCOUNT = 1150;

        public static int CG_ARENA_RANKING = 1151;
        public static int GC_ARENA_RANKING = 1152;

        public static int CG_ARENA_RECORD = 1153;
        public static int GC_ARENA_RECORD = 1154;

        /// <summary>
        /// 1156 and 1158 use the ARANA spelling, while the rest of the block uses ARENA.
        /// </summary>
        public static int GC_ARANA_HAVEMAXAWARD = 1156;
        public static int GC_ARANA_SHOW_EFF = 1158;
        public static int GC_ARENA_AAD_COUNT = 1160;
        #endregion

        #region 任务
        /// <summary>
        /// The quest block uses 1180–1186, plus one CG code, 1243, whose number lies inside the
        /// JIMOU range 1232–1246.
        /// </summary>
        public static int GC_QUEST_GO_ONLINE = 1180;
        public static int CG_QUEST_AWARD = 1181;
        public static int GC_QUEST_AWARD = 1182;
        public static int GC_QUEST_STATUS = 1184;
        public static int GC_QUEST_NEW = 1186;
        /// <summary>
        /// 1183 is declared after 1186, so numeric order again differs from source order.
        /// </summary>
        public static int CG_QUEST_TO_WORLD_MAP = 1183;
        public static int CG_NEW_HAND_JI_MOU = 1243;
        #endregion

        #region 日常任务
        /// <summary>
        /// The codes that share a suffix with the quest block are that block's codes plus 1020: for
        /// example 1181 + 1020 = 2201 and 1186 + 1020 = 2206. The two TIME codes, 2205 and 2207, do
        /// not follow that offset.
        /// </summary>
        public static int GC_QUEST_LIST_GO_ONLINE = 2200;
        public static int CG_QUEST_LIST_AWARD = 2201;
        public static int GC_QUEST_LIST_AWARD = 2202;
        public static int GC_QUEST_LIST_STATUS = 2204;
        public static int GC_QUEST_LIST_NEW = 2206;
        public static int CG_QUEST_LIST_TIME_UP = 2205;
        public static int CG_QUEST_LIST_TIME_BUY = 2207;
        #endregion

        #region 民生系统
        /// <summary>
        /// The MINSHENG block covers 1210 to 1228.
        /// </summary>
        public static int GC_MINSHENG_INITDATA = 1210;
        public static int CG_MINSHENG_LINGQU_JIANGLI = 1217;
        public static int GC_MINSHENG_LINGQU_JIANGLI = 1218;
        public static int CG_MINSHENG_OPEN_SHIJIAN = 1219;
        /// <summary>
        /// Spelled SHIJAIN here, while the request one above uses SHIJIAN.
        /// </summary>
        public static int GC_MINSHENG_OPEN_SHIJAIN = 1220;
        /// <summary>
        /// 1211 has no GC entry at 1212. The two DELETE replies by suffix are 1222 and 1224.
        /// </summary>
        public static int CG_MINSHENG_DELETE = 1211;
        public static int GC_MINSHENG_DELETE_SHIJIAN = 1222;
        public static int GC_MINSHENG_DELETE_JIAOFEI = 1224;
        public static int GC_MINSHENG_NEXT_TIME = 1226;
        public static int GC_MINSHENG_GET_AWARD = 1228;
        #endregion

        #region 冰器相关
        /// <summary>
        /// The BINGQI block covers 1260 to 1268.
        /// </summary>
        public static int GC_BINGQI_INIT_INFO = 1260;
        public static int CG_BINGQI_DUANGZAO = 1261;
        public static int GC_BINGQI_DUANGZAO = 1262;
        public static int CG_BINGQI_JINJIE = 1263;
        /// <summary>
        /// The reply's name ends in JINJIEN, while the request's ends in JINJIE.
        /// </summary>
        public static int GC_BINGQI_JINJIEN = 1264;
        public static int CG_BINGQI_JIHUO = 1265;
        public static int GC_BINGQI_JIHUO = 1266;
        public static int GC_BINGQI_EFF = 1268;

        #endregion

        #region 锦囊相关
        /// <summary>
        /// The JIMOU block covers 1232 to 1246, and CG_NEW_HAND_JI_MOU (1243) from the quest region
        /// falls inside it.
        /// </summary>
        public static int GC_JIMOU_TIP1 = 1232;
        public static int GC_JIMOU_TIP2 = 1234;
        public static int CG_JIMOU_FANG = 1235;
        public static int GC_JIMOU_FANG = 1236;
        public static int CG_JIMOU_OPEN = 1237;
        public static int GC_JIMOU_OPEN = 1238;
        public static int GC_JIMOU_ALLCITY = 1240;
        public static int GC_JIMOU_JIHUO = 1242;
        public static int GC_JIMOU_DHLS = 1246;
        #endregion

        #region 副本战绩
        /// <summary>
        /// The GUOGUAN block covers 1371 to 1402. The GC_GG entries use the shorter GG prefix
        /// within it.
        /// </summary>
        public static int CG_GUOGUAN_ZHANJIANG_ENTER_MAP = 1371;
        public static int GC_GUOGUAN_ZHANJIANG_ENTER_MAP = 1372;
        public static int CG_GUOGUAN_ZHANJIANG_FIGHT = 1385;
        public static int CG_GUOGUAN_ZHANJIANG_ZHAO_XIANG = 1377;
        public static int GC_GUOGUAN_ZHANJIANG_ZHAO_XIANG = 1378;
        public static int GC_GUOGUAN_ZHANJIANG_GUO_GUAN = 1380;
        public static int CG_GUOGUAN_ZHANJIANG_USE_ZHANLING = 1381;
        public static int GC_GUOGUAN_ZHANJIANG_USE_ZHANLING = 1382;
        public static int CG_GUOGUAN_ZHANJIANG_QUICK_FIGHT = 1383;


        public static int CG_GUOGUAN_ZHANJIANG_GENERAL_TOFIGHT = 1375;

        /// <summary>
        /// 1387 is also CG_GG_EXECT_MAP, so these two names share one code.
        /// </summary>
        public static int CG_GUOGUAN_ZHANJIANG_ENTER_FIGHT = 1387;
        /// <summary>
        /// 1386 is an even GC code placed just below the shared 1387.
        /// </summary>
        public static int GC_GG_FIGHT_ADD_BU = 1386;

        public static int CG_GG_EXECT_MAP = 1387;
        public static int GC_GG_FIGHT_ANGRY = 1388;
        public static int CG_GG_FIGHT_USE_SKILL = 1389;
        public static int GC_GG_FIGHT_AUTO = 1390;
        public static int CG_GG_FIGHT_SET_AUTO = 1391;
        public static int GC_GG_MAPTYPE_DATA = 1392;
        public static int GC_GG_FUHUO_LEFTTIME = 1394;// 复活时间
        public static int GC_GG_FIGHT_DEFEATED = 1396;// 是否战败 -1 正常等待返回 
        // 0 退出战斗等待时间 > 0 自动复活 剩余时间

        public static int GC_GUOGUAN_ZHANJIANG_LEFT_COUNTS = 1398; // 剩余战斗次数
        /// <summary>
        /// 1400–1402 pair a GC push with a request/reply couple, following the usual odd/even
        /// layout.
        /// </summary>
        public static int GC_GUOGUAN_TONGGUAN_CHOUJIANG = 1400;
        public static int CG_GUOGUAN_TONGGUAN_CHOUJIANG_GO = 1401;
        public static int GC_GUOGUAN_TONGGUAN_CHOUJIANG_GO = 1402;
        #endregion

        #region 翻牌 2010-01-04
        /// <summary>
        /// The FANPAI block uses 1360–1366. The request 1361 has its same-suffix reply at 1364, and
        /// 1362 is not assigned here.
        /// </summary>
        public static int GC_FANPAI_INFO = 1360;
        public static int CG_FANPAI_GET = 1361;
        public static int GC_FANPAI_GET = 1364;
        public static int CG_FANPAI_OVER = 1365;
        public static int GC_FANPAI_OVER = 1366;
        #endregion

        #region 冯公微际 2010-01-06
        /// <summary>
        /// The FENGGONGWEIJI block covers 1301–1308 and 1351–1356.
        /// </summary>
        public static int CG_FENGGONGWEIJI_BAOWU_OPEN = 1301;
        public static int GC_FENGGONGWEIJI_BAOWU_OPEN = 1302;
        public static int CG_FENGGONGWEIJI_BAOWU_GETCHILD = 1303;
        public static int GC_FENGGONGWEIJI_BAOWU_GETCHILD = 1304;
        public static int CG_FENGGONGWEIJI_BAOWU_GETPARENT = 1305;
        public static int GC_FENGGONGWEIJI_BAOWU_GETPARENT = 1306;
        public static int GC_FENGGONGWEIJI_BAOWU_SHOWICONEFF = 1308;

        public static int CG_FENGGONGWEIJI_PAIHANG_HUAN = 1351;
        public static int GC_FENGGONGWEIJI_PAIHANG_HUAN = 1352;
        public static int CG_FENGGONGWEIJI_PAIHANG_OPEN = 1353;
        public static int GC_FENGGONGWEIJI_PAIHANG_OPEN = 1354;

        public static int GC_FENGGONGWEIJI_SHIJIEDENGJI = 1356;
        #endregion

        #region 功勋 2010年01月09日
        /// <summary>
        /// The GONGXUN block covers 1321 to 1327. 1327 has no GC entry at 1328.
        /// </summary>
        public static int CG_GONGXUN_GET = 1321;
        public static int GC_GONGXUN_GET = 1322;
        public static int GC_GONGXUN_INFO = 1324;
        public static int CG_GONGXUN_ADD = 1325;
        public static int GC_GONGXUN_ADD = 1326;
        public static int CG_GONGXUN_LOTTERY = 1327;

        #endregion

        #region 市场 2010-01-11
        /// <summary>
        /// The market block has four groups that each start at a number ending in 1: 1421, 1441,
        /// 1451 and 1471.
        /// </summary>
        public static int CG_MARKET_RONGLU_OPEN = 1421;
        public static int GC_MARKET_RONGLU_OPEN = 1422;
        public static int CG_MARKET_RONGLU_SHENGJI = 1423;
        public static int GC_MARKET_RONGLU_SHENGJI = 1424;
        public static int CG_MARKET_RONGLU_RONGLIAN = 1425;
        public static int GC_MARKET_RONGLU_RONGLIAN = 1426;
        public static int CG_MARKET_RONGLU_KAQI = 1427;
        public static int GC_MARKET_RONGLU_KAQI = 1428;


        public static int CG_MARKET_XILOU_OPEN = 1441;
        public static int GC_MARKET_XILOU_OPEN = 1442;
        public static int CG_MARKET_XILOU_KAIQI = 1443;
        public static int GC_MARKET_XILOU_KAIQI = 1444;
        public static int CG_MARKET_XILOU_HUDONG = 1445;
        public static int GC_MARKET_XILOU_HUDONG = 1446;
        public static int CG_MARKET_XILOU_GETSUIPIAN = 1447;
        public static int GC_MARKET_XILOU_GETSUIPIAN = 1448;

        public static int CG_MARKET_JIULOU_OPEN = 1451;
        public static int GC_MARKET_JIULOU_OPEN = 1452;
        public static int CG_MARKET_JIULOU_COOKING = 1453;
        public static int GC_MARKET_JIULOU_COOKING = 1454;
        public static int CG_MARKET_JIULOU_SHENGJI = 1455;
        public static int GC_MARKET_JIULOU_SHENGJI = 1456;
        public static int CG_MARKET_JIULOU_KAIQI = 1457;
        public static int GC_MARKET_JIULOU_KAIQI = 1458;

        public static int CG_MARKET_HUANGBANG_OPEN = 1471;
        public static int GC_MARKET_HUANGBANG_OPEN = 1472;
        public static int CG_MARKET_HUANGBANG_DONATE = 1473;
        public static int GC_MARKET_HUANGBANG_DONATE = 1474;
        public static int CG_MARKET_HUANGBANG_RESET = 1475;
        public static int GC_MARKET_HUANGBANG_RESET = 1476;
        public static int CG_MARKET_HUANGBANG_LOTTERY = 1477;
        public static int GC_MARKET_HUANGBANG_LOTTERY = 1478;
        /// <summary>
        /// 1479 has no GC entry at 1480 in this table.
        /// </summary>
        public static int CG_MARKET_HUANGBANG_LOTTERYOVER = 1479;
        #endregion

        #region 国王战
        // 国王战
        public static int CG_GUOWANG_ZDZ_ENTER = 1591;
        /// <summary>
        /// The GUOWANG block covers 1591 to 1602.
        /// </summary>
        public static int GC_GUOWANG_ZDZ_ENTER = 1592;
        public static int CG_GUOWANG_ZDZ_START = 1593;
        public static int GC_GUOWANG_ZDZ_START = 1594;
        public static int GC_GUOWANG_ZDZ_END = 1596;

        public static int CG_GUOWANG_QUIT = 1597;
        public static int GC_GUOWANG_QUIT = 1598;

        /// <summary>
        /// Spelled WUOWANG, while the rest of the block uses GUOWANG.
        /// </summary>
        public static int GC_WUOWANG_JI_ZHONG_JING_LING = 1600;

        public static int GC_GUOWANG_ZDZ_COUNDOWN = 1602;

        #endregion

        #region 累計充值
        /// <summary>
        /// The LEIJICHONGZHI block covers 1680 to 1684.
        /// </summary>
        public static int GC_LEIJICHONGZHI_SHOW = 1680;
        public static int CG_LEIJICHONGZHI_OPEN = 1681;
        public static int GC_LEIJICHONGZHI_OPEN = 1682;
        public static int CG_LEIJICHONGZHI_GET = 1683;
        public static int GC_LEIJICHONGZHI_GET = 1684;
        #endregion

        #region 首充
        /// <summary>
        /// Three GC state codes at 1670, 1672 and 1674 each precede a CG award code one above. None
        /// of those CG codes has a reply number here.
        /// </summary>
        public static int GC_SHOUCHONG_STATE = 1670;
        public static int CG_SHOUCHONG_GET_AWARD = 1671;
        public static int GC_MEIRISHOUCHONG_STATE = 1672;
        public static int CG_MEIRISHOUCHONG_GET_AWARD = 1673;
        public static int GC_ERCISHOUCHONG_STATE = 1674;
        public static int CG_ERCISHOUCHONG_GET_AWARD = 1675;
        #endregion

        #region 座騎系統
        /// <summary>
        /// The ZUOQI block covers 1650 to 1658.
        /// </summary>
        public static int GC_ZUOQI_INFO = 1650;
        public static int CG_ZUOQI_OPEN_UI = 1651;
        public static int GC_ZUOQI_OPEN_UI = 1652;
        public static int CG_ZUOQI_PEIYANG = 1653;
        public static int GC_ZUOQI_PEIYANG = 1654;
        public static int CG_ZUOQI_CHUANDAI = 1655;
        public static int GC_ZUOQI_CHUANDAI = 1656;
        /// <summary>
        /// 1657 and 1658 are adjacent but carry different suffixes.
        /// </summary>
        public static int CG_ZUOQI_TIMEOUT = 1657;
        public static int GC_ZUOQI_GETNEW = 1658;
        #endregion

        #region 徵召軍子
        /// <summary>
        /// The JUNZI block covers 2151 to 2164.
        /// </summary>
        public static int CG_JUNZI_OPEN_UI = 2151;
        public static int GC_JUNZI_AWARD = 2152;
        public static int GC_JUNZI_ZIJIN = 2154;
        public static int CG_JUNZI_SHENQING = 2155;
        public static int GC_JUNZI_SHENQING = 2156;
        public static int GC_JUNZI_SHENGQING_LIEBIAO = 2158;
        public static int CG_JUNZI_SHENQING_PIFU = 2159;
        public static int GC_JUNZI_SHENQING_PIFU = 2160;
        public static int CG_JUNZI_YIJIAN_PIFU = 2161;
        public static int GC_JUNZI_YIJIAN_PIFU = 2162;
        public static int GC_JUNZI_COUNTRY_TIPS = 2164;

        #endregion

        #region 礦戰
        /// <summary>
        /// The KUANGZHAN block uses 1701–1707. 1705 and 1706 are not assigned, and the quit request
        /// 1707 has no reply code.
        /// </summary>
        public static int CG_KUANGZHAN_INFO = 1701;
        public static int GC_KUANGZHAN_INFO = 1702;
        public static int CG_KUANGZHAN_ZHANLING = 1703;
        public static int GC_KUANGZHAN_ZHANLING = 1704;
        public static int CG_KUANGZHAN_QUIT = 1707;
        #endregion

        #region 圖城
        /// <summary>
        /// The TUCHENG block covers 1762 to 1774.
        /// </summary>
        public static int GC_TUCHENG_TIME_ADD = 1762;
        public static int GC_TUCHENG_TIME_DEL = 1764;
        public static int CG_TUCHENG = 1765;
        public static int GC_TUCHENG = 1766;
        public static int GC_TUCHENG_FEIXU_TIME = 1768;
        public static int GC_TUCHENG_REWARD_INFO = 1770;
        public static int CG_TUCHENG_REWARD_GET = 1771;
        public static int GC_TUCHENG_REWARD_GET = 1772;
        public static int GC_TUCHENG_CD_TIME = 1774;
        #endregion

        #region 防沉迷
        /// <summary>
        /// The CHENMI block covers 1690 to 1695. The separate region near the end holds
        /// CG_LOGIN_LOADED at 151.
        /// </summary>
        public static int GC_CHENMI_LOGIN = 1690;
        public static int GC_CHENMI = 1692;
        public static int CG_CHENMI_CHECK = 1693;
        public static int GC_CHENMI_CHECK = 1694;
        public static int CG_CHENMI_EXIT = 1695;
        #endregion

        #region 試練副本
        /// <summary>
        /// The SHISHIFUBEN block covers 1790 to 1842.
        /// </summary>
        public static int GC_SHISHIFUBEN_REENTER = 1790;
        public static int CG_SHISHIFUBEN_ENTER = 1791;
        public static int GC_SHISHIFUBEN_ENTER = 1792;
        public static int GC_SHISHIFUBEN_RENWU_UPDATE = 1794;
        public static int GC_SHISHIFUBEN_RENWU_DEL = 1796;
        public static int GC_SHISHIFUBEN_OVER = 1798;
        public static int CG_SHISHIFUBEN_UI = 1801;
        public static int GC_SHISHIFUBEN_UI = 1802;
        public static int CG_SHISHIFUBEN_START = 1803;
        public static int CG_SHISHIFUBEN_RENWU_XUANZE = 1805;
        public static int GC_SHISHIFUBEN_RENWU_XUANZE = 1806;
        public static int GC_SHISHIFUBEN_LEFTTIME = 1808;
        public static int CG_SHISHIFUBEN_FANGQI = 1809;
        public static int GC_SHISHIFUBEN_FANGQI = 1810;
        public static int GC_SHISHIFUBEN_SHILI = 1812;
        public static int GC_SHISHIFUBEN_YUXI = 1814;
        public static int GC_SHISHIFUBEN_JIEBINGCOUNT = 1816;
        public static int GC_SHISHIFUBEN_FIRST = 1818;
        public static int GC_SHISHIFUBEN_TESHU_RENWU = 1820;
        public static int GC_SHISHIFUBEN_ICON_NUM = 1822;
        public static int GC_SHISHIFUBEN_CITY_EVENT = 1824;
        public static int GC_SHISHIFUBEN_PLOT = 1826;
        public static int GC_SHISHIFUBEN_SHILI2_ADD_DEL = 1828;
        public static int GC_SHISHIFUBEN_SHILI2_MOVE = 1830;
        public static int GC_SHISHIFUBEN_SHILI2_UPDATE = 1832;
        public static int GC_SHISHIFUBEN_LUKUANG = 1834;
        public static int GC_SHISHIFUBEN_EVENT_EFF = 1836;

        /// <summary>
        /// 1837 has its same-suffix reply at 1840, three above it rather than one.
        /// </summary>
        public static int CG_SHISHIFUBEN_RENWU_20 = 1837;
        public static int GC_SHISHIFUBEN_RENWU_20 = 1840;

        public static int CG_SHISHIFUBEN_RENWU_23 = 1841;
        public static int GC_SHISHIFUBEN_RENWU_23 = 1842;

        #endregion

        #region VIP
        /// <summary>
        /// The VIP block covers 1860 to 1864.
        /// </summary>
        public static int GC_VIP_INFO = 1860;
        public static int CG_VIP_GET = 1861;
        public static int GC_VIP_GET = 1862;
        public static int CG_VIP_GETMUBINGLING = 1863;
        public static int GC_VIP_GETMUBINGLING = 1864;
        #endregion

        #region 鑰 buff区 出战 出战得三倍经验900秒

        /// <summary>
        /// 1870 and 1871 are adjacent but carry different suffixes.
        /// </summary>
        public static int GC_BUFF_OUT_OF_BATTLE = 1870;
        public static int CG_BUFF_CLEAR = 1871;

        #endregion


        #region 酒楼
        /// <summary>
        /// The JIUYAN block uses 1880–1885, with the two FENROU_QUEST requests at 1883 and 1885 and
        /// no replies.
        /// </summary>
        public static int GC_JIUYAN_OPEN = 1880;
        public static int CG_JIUYAN_FENROU = 1881;
        public static int GC_JIUYAN_CLOSE = 1882;
        public static int CG_JIUYAN_FENROU_QUEST = 1883; // 88 qq
        public static int CG_JIUYAN_FENROU_QUEST2 = 1885; // 8 yy
        #endregion

        #region 演武
        /// <summary>
        /// The GONGHE block covers 1890 to 1896.
        /// </summary>
        public static int GC_GONGHE_ICON_ALL = 1890; //88QQ
        public static int GC_GONGHE_ICON = 1892; //8YY

        public static int CG_GONGHE_UI = 1893;
        public static int GC_GONGHE_UI = 1894;

        public static int CG_GONGHE_AWARD = 1895;
        public static int GC_GONGHE_AWARD = 1896;
        #endregion

        #region 10周年领雪域
        /// <summary>
        /// The YEWAIBOSS and XUEYU codes share the 2050–2056 run.
        /// </summary>
        public static int GC_YEWAIBOSS_STATE = 2050;

        public static int CG_YEWAIBOSS_RANK = 2051;
        public static int GC_YEWAIBOSS_RANK = 2052;

        public static int CG_XUEYU_DATA = 2053;
        public static int GC_XUEYU_DATA = 2054;

        public static int CG_XUEYU_DUIHUAN = 2055;
        public static int GC_XUEYU_DUIHUAN = 2056;

        #endregion

        #region 八周年幸运召唤
        /// <summary>
        /// The LIQUANDAFANGSONG block covers 1930 to 1940. The open request 1931 comes one after
        /// its GC namesake 1930.
        /// </summary>
        public static int GC_LIQUANDAFANGSONG_OPEN = 1930;
        public static int CG_LIQUANDAFANGSONG_OPEN = 1931;
        public static int CG_LIQUANDAFANGSONG_DUIHUAN = 1933;
        public static int GC_LIQUANDAFANGSONG_DUIHUAN = 1934;
        public static int CG_LIQUANDAFANGSONG_FANLI = 1935;
        public static int GC_LIQUANDAFANGSONG_FANLI = 1936;
        public static int GC_LIQUANDAFANGSONG_DUIHUANJUAN = 1938;
        public static int GC_LIQUANDAFANGSONG_REMOVEBTN = 1940;
        #endregion

        #region 八周年 线上福利
        public static int CG_DACHOUBIN_OPEN = 1903;
        /// <summary>
        /// The same-suffix reply 1900 is three below its request 1903.
        /// </summary>
        public static int GC_DACHOUBIN_OPEN = 1900;
        public static int CG_DACHOUBIN_GET = 1901;
        public static int GC_DACHOUBIN_GET = 1902;
        #endregion

        #region 8周年充值送好礼
        /// <summary>
        /// The TEHUILIBAO block uses 1961–1964 and 1968.
        /// </summary>
        public static int CG_TEHUILIBAO_OPEN = 1961;
        public static int GC_TEHUILIBAO_OPEN = 1962;
        public static int CG_TEHUILIBAO_BUY = 1963;
        public static int GC_TEHUILIBAO_BUY = 1964;

        public static int GC_TEHUILIBAO_ICON = 1968;
        #endregion

        #region 倩娇
        /// <summary>
        /// The QING_JIAO block uses 2000 to 2018, but several pairs are not one apart: 2005 goes
        /// with 2018, 2017 with 2014, and 2015 with 2010.
        /// </summary>
        public static int GC_QING_JIAO_ICON = 2000;
        public static int CG_QING_JIAO_PANEL = 2001;
        public static int GC_QING_JIAO_PANEL = 2002;
        public static int CG_QING_JIAO_AWARD = 2005;
        public static int GC_QING_JIAO_AWARD = 2018;
        public static int CG_QING_JIAO_TIAO_ZHAN_PANEL = 2017;
        public static int GC_QING_JIAO_TIAO_ZHAN_PANEL = 2014;
        public static int CG_QING_JIAO_TIAO_ZHAN = 2011;
        public static int GC_QING_JIAO_TIAO_ZHAN = 2012;
        public static int CG_QING_JIAO_ROOM_DISMISS = 2015;
        public static int GC_QING_JIAO_ROOM_DISMISS = 2010;
        /// <summary>
        /// 2009 has no GC counterpart with the same suffix.
        /// </summary>
        public static int CG_QING_JIAO_ROOM_DELETE = 2009;
        public static int CG_QING_JIAO_ROOM_YAO_QING = 2003;
        public static int GC_QING_JIAO_ROOM_YAO_QING = 2004;
        public static int GC_QING_JIAO_ROOM_YAO_QING_RESULT = 2006;
        public static int CG_QING_JIAO_ROOM_YAO_QING_CONFIRM = 2007;
        public static int GC_QING_JIAO_ROOM_YAO_QING_CONFIRM = 2008;

        public static int GC_QING_JIAO_FAIL = 2016;
        #endregion

        #region 小秘书
        /// <summary>
        /// The XIAOMISHU block uses 231–239, and the odd CHANGE, CHANGE_TIME and GO codes have no
        /// replies.
        /// </summary>
        public static int CG_XIAOMISHU_OPEN = 231;
        public static int GC_XIAOMISHU_OPEN = 232;
        public static int CG_XIAOMISHU_BUY = 233;
        public static int GC_XIAOMISHU_BUY = 234;
        public static int CG_XIAOMISHU_CHANGE = 235;

        public static int CG_XIAOMISHU_CHANGE_TIME = 237;
        public static int CG_XIAOMISHU_GO = 239;
        #endregion

        #region 无尽试炼
        /// <summary>
        /// The WUJINSHILIAN block covers 2101 to 2106 in three request/reply pairs.
        /// </summary>
        public static int CG_WUJINSHILIAN_OPEN = 2101;
        public static int GC_WUJINSHILIAN_OPEN = 2102;

        public static int CG_WUJINSHILIAN_TIAOZHAN = 2103;
        public static int GC_WUJINSHILIAN_TIAOZHAN = 2104;

        public static int CG_WUJINSHILIAN_SAODANG = 2105;
        public static int GC_WUJINSHILIAN_SAODANG = 2106;

        #endregion


        #region 全民集福
        /// <summary>
        /// The COLLECT_DESKTOP block covers 240 to 243, just after the XIAOMISHU run.
        /// </summary>
        public static int GC_COLLECT_DESKTOP_SHOWICON = 240;
        public static int CG_COLLECT_DESKTOP_GETAWARD = 241;
        public static int GC_COLLECT_DESKTOP_GETAWARD = 242;
        public static int CG_COLLECT_DESKTOP_OVER = 243;
        #endregion

        #region 兑换商店
        /// <summary>
        /// The DUIHUANSHOP block covers 2121 to 2128.
        /// </summary>
        public static int CG_DUIHUANSHOP_JIANGHUN = 2121;
        public static int GC_DUIHUANSHOP_JIANGHUN = 2122;
        public static int CG_DUIHUANSHOP_JIANGHUN_BUY = 2123;
        public static int GC_DUIHUANSHOP_JIANGHUN_BUY = 2124;
        public static int CG_DUIHUANSHOP_JIANGHUN_FLESH = 2125;
        public static int GC_DUIHUANSHOP_JIANGHUN_FLESH = 2126;
        public static int GC_DUIHUANSHOP_JIANGHUN_FREE_COUNTS = 2128;

        #endregion

        #region 锻造装备 分解装备
        /// <summary>
        /// The DUANZAO block covers 251 to 259. The settings request 259 has no reply.
        /// </summary>
        public static int CG_DUANZAO_HECHENG = 251;
        public static int GC_DUANZAO_HECHENG = 252;
        public static int CG_DUANZAO_FENJIE = 253;
        public static int GC_DUANZAO_FENJIE = 254;
        public static int CG_DUANZAO_CHONGSHENG = 255;
        public static int GC_DUANZAO_CHONGSHENG = 256;
        public static int CG_DUANZAO_FENJIEYIJIAN = 257;
        public static int GC_DUANZAO_FENJIEYIJIAN = 258;
        public static int CG_DUANZAO_FENJIEYIJIAN_SET = 259;
        #endregion

        #region 签到
        /// <summary>
        /// The 2180–2186 QIANDAO block is distinct from the 1130–1134 sign-in codes declared
        /// earlier.
        /// </summary>
        public static int GC_QIANDAO_ICON = 2180;
        public static int CG_QIANDAO_OPEN = 2181;
        public static int GC_QIANDAO_OPEN = 2182;
        public static int CG_QIANDAO_QIANDAO = 2183;
        public static int GC_QIANDAO_QIANDAO = 2184;
        public static int CG_QIANDAO_AWARD = 2185;
        public static int GC_QIANDAO_AWARD = 2186;
        #endregion

        #region 8周年七天登录送武将
        /// <summary>
        /// The QITIANHAOLIZUOQI block covers 270 to 274.
        /// </summary>
        public static int GC_QITIANHAOLIZUOQI_ICON = 270; //88 qq
        public static int CG_QITIANHAOLIZUOQI_GET = 271;
        public static int GC_QITIANHAOLIZUOQI_GET = 272;
        public static int CG_QITIANHAOLIZUOQI_OPEN = 273;
        public static int GC_QITIANHAOLIZUOQI_OPEN = 274;
        #endregion
        #region 8周年七天登录送将灵
        /// <summary>
        /// The ICON push is the highest number in the group, 1126, and comes after the 1121–1124
        /// pairs.
        /// </summary>
        public static int GC_QITIANHAOLIJIANGLING_ICON = 1126;
        public static int CG_QITIANHAOLIJIANGLING_GET = 1121;
        public static int GC_QITIANHAOLIJIANGLING_GET = 1122;
        public static int CG_QITIANHAOLIJIANGLING_OPEN = 1123;
        public static int GC_QITIANHAOLIJIANGLING_OPEN = 1124;
        #endregion
        #region 8周年七天登录送将灵
        /// <summary>
        /// This group has the same layout as the JIANGLING one above, shifted by 50: 1121 + 50 =
        /// 1171 and 1126 + 50 = 1176.
        /// </summary>
        public static int GC_QITIANHAOLIFASHION_ICON = 1176;
        public static int CG_QITIANHAOLIFASHION_GET = 1171;
        public static int GC_QITIANHAOLIFASHION_GET = 1172;
        public static int CG_QITIANHAOLIFASHION_OPEN = 1173;
        public static int GC_QITIANHAOLIFASHION_OPEN = 1174;
        #endregion

        #region 寻宝
        /// <summary>
        /// The XUNBAO block covers 2250 to 2258.
        /// </summary>
        public static int GC_XUNBAO_INFO = 2250;
        public static int CG_XUNBAO_OPEN = 2251;
        public static int GC_XUNBAO_OPEN = 2252;
        public static int CG_XUNBAO_BUY = 2253;
        public static int GC_XUNBAO_BUY = 2254;
        public static int CG_XUNBAO_DUIHUAN = 2255;
        public static int GC_XUNBAO_DUIHUAN = 2256;
        public static int GC_XUNBAO_COUNT = 2258;
        #endregion

        #region 11周年 亦同新城
        // 亦同新城 
        public static int GC_YITONG_BUY_JUNXIANG = 280; // 请求10试购军镡
        /// <summary>
        /// The request at 299 pairs by suffix with the GC code at 280, so the YITONG block spans
        /// 280 to 299.
        /// </summary>
        public static int CG_YITONG_BUY_JUNXIANG = 299; // 购买军镡
        public static int CG_YITONG_DATA = 281; // 请求当前数据
        public static int GC_YITONG_DATA = 282;
        public static int CG_YITONG_ATTACK = 283; // 战斗
        public static int GC_YITONG_JUNXIANGUPDATE = 284; // 更新军镡
        public static int CG_YITONG_ZHENG = 285; // 徵
        public static int GC_YITONG_ZHENGLINGUPDATE = 286; // 徵领
        public static int CG_YITONG_CAOZUO = 287; // 游戏操作
        public static int GC_YITONG_CAOZUO = 288;
        public static int CG_YITONG_ZHAOXIANG_GENERAL = 289; // 召唤
        public static int GC_YITONG_ZHAOXIANG_GENERAL = 290;
        /// <summary>
        /// 291 has no GC reply with the same suffix. The GC entries from 292 to 298 are pushes.
        /// </summary>
        public static int CG_YITONG_CLOSE = 291;
        public static int GC_YITONG_ZHAOXIANG_DATA = 292;

        public static int GC_YITONG_ZHOU_OPEN = 294;
        public static int GC_YITONG_CITY_OPEN = 296;
        public static int GC_YITONG_CITY_FIGHT_CITY = 298;
        #endregion

        #region 11周年 跨服战
        /// <summary>
        /// The KUANGZHAN2 block covers 2262 to 2289.
        /// </summary>
        public static int GC_KUANGZHAN2_TIAOZHAN_INFO = 2262;
        public static int GC_KUANGZHAN2_KUANGQU_INFO = 2264;

        public static int CG_KUANGZHAN2_SERCH = 2265; // 寻找对手 开始战斗
        public static int GC_KUANGZHAN2_SERCH = 2266;

        public static int CG_KUANGZHAN2_ENTER = 2267; // 开始战斗 进入副本
        public static int GC_KUANGZHAN2_ENTER = 2268;

        public static int CG_KUANGZHAN2_YAOQING_INFO = 2269; // 请求 邀请 信息
        public static int GC_KUANGZHAN2_YAOQING_INFO = 2270; // 邀请信息

        public static int CG_KUANGZHAN2_YAOQING = 2271; // 发起战斗
        public static int GC_KUANGZHAN2_KUANG_SERCHED = 2272; // 发起战斗返回

        public static int CG_KUANGZHAN2_ZHANLING = 2273; // 征召军令
        public static int GC_KUANGZHAN2_ZHANLING = 2274;

        public static int CG_KUANGZHAN2_TIAOZHAN_INFO = 2275; // 挑战信息

        public static int CG_KUANGZHAN2_QUIT = 2277; // 退出
        public static int GC_KUANGZHAN2_KUANG_INFO_UPDATE = 2278; // 矿区信息更新

        public static int GC_KUANGZHAN2_TILI_UPDATE = 2280; // 体力值更新

        public static int CG_KUANGZHAN2_YAOQING_GO = 2281; // 邀请 接受依次挑战
        public static int GC_KUANGZHAN2_YAOQING_GO = 2282; // 邀请 指向对方

        public static int CG_KUANGZHAN2_GO_SERCHED = 2283; // 跨服挑战 对方同意
        public static int GC_KUANGZHAN2_GO_SERCHED = 2284; // 跨服挑战 被邀请

        public static int GC_KUANGZHAN2_TIAOZHAN_WIN = 2286; // 挑战胜利

        public static int GC_KUANGZHAN2_MY_CHANLIANG = 2288; // 自己产量

        /// <summary>
        /// This GC code is odd (2289), unlike the even GC codes around it.
        /// </summary>
        public static int GC_KUANGZHAN2_TIAOZHAN_OVER_CANCEL = 2289; // 挑战次数用完侦听
        #endregion

        #region 11周年龍脈探寶
        /// <summary>
        /// The LONGMAITANBAO block uses 2400–2408, then jumps to 2610–2613 for its later codes.
        /// </summary>
        public static int GC_LONGMAITANBAO_ICON = 2400;
        public static int CG_LONGMAITANBAO_OPEN = 2401;
        public static int GC_LONGMAITANBAO_OPEN = 2402;
        public static int CG_LONGMAITANBAO_YAOSAI = 2403;
        public static int GC_LONGMAITANBAO_YAOSAI = 2404;
        public static int CG_LONGMAITANBAO_GOTO = 2405;
        public static int GC_LONGMAITANBAO_GOTO = 2406;
        public static int GC_LONGMAITANBAO_END = 2408;
        public static int GC_LONGMAITANBAO_CHOUJIANG = 2610; // 抽到奖
        public static int CG_LONGMAITANBAO_ZAPINGZI = 2611; // 丢瓶子
        public static int GC_LONGMAITANBAO_ZAPINGZI = 2612;
        public static int CG_LONGMAITANBAO_XIAYIGUAN = 2613; // 下一关
        #endregion

        #region 11周年 曹吉提宗乱政
        /// <summary>
        /// The CAO_JI block covers 2420 to 2428. The ADD pair 2423/2424 is declared after 2425 to
        /// 2428.
        /// </summary>
        public static int CG_CAO_JI_FAN_PAI_PANEL = 2421;
        public static int GC_CAO_JI_FAN_PAI_PANEL = 2422;
        public static int CG_CAO_JI_FAN_PAI_START = 2425;
        public static int GC_CAO_JI_FAN_PAI_START = 2426;

        public static int GC_CAO_JI_FAN_PAI_PRO = 2428;

        public static int CG_CAO_JI_FAN_PAI_ADD = 2423;
        public static int GC_CAO_JI_FAN_PAI_ADD = 2424;
        public static int GC_CAO_JI_FAN_PAI_TIMES = 2420;
        #endregion

        #region 开服清典 cdkey
        /// <summary>
        /// The KAIFUQINGDIAN block covers 2410 to 2412. The CDKEY pair in the same region uses
        /// 113/114.
        /// </summary>
        public static int GC_KAIFUQINGDIAN_INFO = 2410;
        public static int CG_KAIFUQINGDIAN_DUIHUAN = 2411;
        public static int GC_KAIFUQINGDIAN_DUIHUAN = 2412;

        // cdkey
        public static int CG_CDKEY = 113;
        public static int GC_CDKEY = 114;

        #endregion

        #region 光结名世 界面
        /// <summary>
        /// The GUANGJIEMINGSHI block covers 2430 to 2436.
        /// </summary>
        public static int GC_GUANGJIEMINGSHI_COUNT = 2430;
        public static int CG_GUANGJIEMINGSHI_OPEN = 2431;
        public static int GC_GUANGJIEMINGSHI_OPEN = 2432;
        public static int CG_GUANGJIEMINGSHI_JIEJIAO = 2433;
        public static int GC_GUANGJIEMINGSHI_JIEJIAO = 2434;
        public static int CG_GUANGJIEMINGSHI_GETAWARD = 2435;
        public static int GC_GUANGJIEMINGSHI_GETAWARD = 2436;
        #endregion

        #region 充值自选
        /// <summary>
        /// Every code in this block, 1130 to 1134, is also assigned to a sign-in name in the
        /// QIANDAO region, so a receiver cannot tell these names apart from those by number.
        /// </summary>
        public static int GC_CHONGZHIZIXUAN_HAVEAWARD = 1130;
        public static int CG_CHONGZHIZIXUAN_OPEN = 1131;
        public static int GC_CHONGZHIZIXUAN_OPEN = 1132;
        public static int CG_CHONGZHIZIXUAN_GETAWARD = 1133;
        public static int GC_CHONGZHIZIXUAN_GETAWARD = 1134;
        #endregion

        #region 钻石豪礼

        /// <summary>
        /// The DIAMOND block covers 2440 to 2446.
        /// </summary>
        public static int GC_DIAMOND_EVERYDAY_AWARD = 2440; // 每日豪礼
        public static int CG_DIAMOND_EVERYDAY_AWARD = 2441;

        public static int GC_DIAMOND_AND_AWARD_INFO = 2442; // 奖励等级豪礼
        public static int CG_DIAMOND_GET_LEVEL_AWARD = 2443;
        public static int GC_DIAMOND_GET_AWARD_RETURN = 2444;

        public static int CG_DIAMOND_GET_XINSHOU_AWARD = 2445; // 新手豪礼
        public static int GC_DIAMOND_LEVAL_AWARD = 2446;
        #endregion

        #region QZone 礼包
        /// <summary>
        /// The QZONE block covers 2470 to 2476.
        /// </summary>
        public static int GC_QZONE_AWARD_INFO = 2470;
        public static int CG_QZONE_GET_XINSHOU_AWARD = 2471;
        public static int GC_QZONE_GET_XINSHOU_AWARD = 2472;
        public static int CG_QZONE_GET_EVERYDAY_AWARD = 2473;
        public static int GC_QZONE_GET_EVERYDAY_AWARD = 2474;
        public static int CG_QZONE_GET_LEVEL_AWARD = 2475;
        public static int GC_QZONE_GET_LEVEL_AWARD = 2476;
        #endregion

        #region 蓝钻豪礼
        /// <summary>
        /// The BLUEDIAMOND block covers 2500 to 2508 and mirrors the DIAMOND layout at 2440–2446
        /// shifted by 60, plus 2508.
        /// </summary>
        public static int GC_BLUEDIAMOND_EVERYDAY_AWARD = 2500;
        public static int CG_BLUEDIAMOND_EVERYDAY_AWARD = 2501;
        public static int GC_BLUEDIAMOND_AND_AWARD_INFO = 2502;
        public static int CG_BLUEDIAMOND_GET_LEVEL_AWARD = 2503;
        public static int GC_BLUEDIAMOND_GET_AWARD_RETURN = 2504;
        public static int CG_BLUEDIAMOND_GET_XINSHOU_AWARD = 2505;
        public static int GC_BLUEDIAMOND_LEVAL_AWARD = 2506;
        public static int GC_BLUEDIAMOND_XUFEI = 2508;
        #endregion

        #region 大厅礼包
        /// <summary>
        /// The DATING block has the same suffixes as the QZONE block, shifted by 50: 2470 + 50 =
        /// 2520 and 2476 + 50 = 2526.
        /// </summary>
        public static int GC_DATING_AWARD_INFO = 2520;
        public static int CG_DATING_GET_XINSHOU_AWARD = 2521;
        public static int GC_DATING_GET_XINSHOU_AWARD = 2522;
        public static int CG_DATING_GET_EVERYDAY_AWARD = 2523;
        public static int GC_DATING_GET_EVERYDAY_AWARD = 2524;
        public static int CG_DATING_GET_LEVEL_AWARD = 2525;
        public static int GC_DATING_GET_LEVEL_AWARD = 2526;
        #endregion

        #region 钻石豪礼 新 分享有礼
        /// <summary>
        /// The FXYQ block covers 2450 to 2460.
        /// </summary>
        public static int GC_FXYQ_ICON_EFFECT = 2450; // 图标 特效
        public static int CG_FXYQ_UI = 2451;
        public static int GC_FXYQ_UI_FENXIANG = 2452; // 分享的TAB
        public static int CG_FXYQ_FENXIANG = 2453;

        public static int CG_FXYQ_FENXIANG_GET_REWARD = 2455; // 请求 分享奖励
        public static int GC_FXYQ_FENXIANG_GET_REWARD = 2456; // 返回 分享奖励 领取添加结果

        public static int CG_FXYQ_YAOQING = 2457;//  请求 邀请信息 TAB
        public static int GC_FXYQ_YAOQING = 2458; // 返回 奖励信息

        public static int CG_FXYQ_YAOQING_GET_REWARD = 2459;// 领取奖励
        public static int GC_FXYQ_YAOQING_GET_REWARD = 2460; // 返回领取状态
        #endregion

        #region 国家副本 (原实力副本)
        /// <summary>
        /// The GUOJIAFUBEN block uses 1551–1574, with the GUOJIABAOZANG codes at 844–852 declared
        /// inside the same region.
        /// </summary>
        public static int CG_GUOJIAFUBEN_OPEN = 1551; // 打开界面
        public static int GC_GUOJIAFUBEN_STATE = 1552; // 数据

        public static int CG_GUOJIAFUBEN_ENTER = 1553; // 进入国家副本 (实力副本)
        public static int GC_GUOJIAFUBEN_EVENT_ADD = 1554;

        public static int CG_GUOJIAFUBEN_QUIT = 1555; // 退出国家副本 (实力副本)
        public static int GC_GUOJIAFUBEN_QUIT = 1556;

        public static int CG_GUOJIAFUBEN_HUOGONG = 1557; // 放火
        public static int GC_GUOJIAFUBEN_HUOGONG = 1558;

        public static int GC_GUOJIAFUBEN_ENTER = 1560; // 进入战斗
        public static int GC_GUOJIAFUBEN_RESULT = 1562; // 战斗结果

        public static int GC_GUOJIAFUBEN_EVENT_UPDATE = 1564; // 宝箱架子更新 怪物架子更新
        public static int GC_GUOJIAFUBEN_EVENT_DELETE = 1566; // 删除架子

        // 国家宝藏
        public static int GC_GUOJIABAOZANG_JIFEN = 844; //  军饷
        /// <summary>
        /// 845–852 lie inside the country-fight span 822–858, in the gap between 842 and 854.
        /// </summary>
        public static int CG_GUOJIABAOZANG_OPEN_UI = 845;
        public static int GC_GUOJIABAOZANG_OPEN_UI = 846;
        public static int CG_GUOJIABAOZANG_REFRESH = 847;
        public static int GC_GUOJIABAOZANG_REFRESH = 848;
        public static int GC_GUOJIABAOZANG_CITYINFO = 850;

        public static int GC_GUOJIABAOZANG_DELETE_BAOZANG = 852; // 宝藏城市被占领 强制删除

        // 红包
        public static int GC_GUOJIAFUBEN_HONGBAO = 1568;
        public static int CG_GUOJIAFUBEN_HONGBAO_GET = 1569;
        public static int GC_GUOJIAFUBEN_HONGBAO_GET = 1570;

        public static int GC_GUOJIAFUBEN_FANGSHOU_TIPS = 1572;

        public static int CG_GUOJIAFUBEN_ADDJISHICOUNT = 1573;
        public static int GC_GUOJIAFUBEN_ADDJISHICOUNT = 1574;


        #endregion

        #region skip 扫荡挖口 -> 改成 扫荡副本
        /// <summary>
        /// The SAODANGWOKOU block covers 2490 to 2498.
        /// </summary>
        public static int GC_SAODANGWOKOU_ICON1 = 2490;
        public static int CG_SAODANGWOKOU_JISHA = 2491;
        public static int GC_SAODANGWOKOU_JISHA = 2492;
        public static int CG_SAODANGWOKOU_CD = 2493;
        public static int GC_SAODANGWOKOU_CD = 2494;
        public static int CG_SAODANGWOKOU_XINSHUJU = 2495;
        public static int GC_SAODANGWOKOU_ICON2 = 2496;
        public static int CG_SAODANGWOKOU_SAODANG = 2497;
        public static int GC_SAODANGWOKOU_SAODANG = 2498;
        #endregion


        #region 完美的一天
        /// <summary>
        /// The WD, SGDATING and SGPIFU codes take 2480 to 2485 as GC push and CG reward pairs.
        /// </summary>
        public static int GC_WD_ICON_SHOW = 2480;
        public static int CG_WD_REWARD = 2481;
        #endregion

        #region 随个搭配
        public static int GC_SGDATING_ICON_SHOW = 2482;
        public static int CG_SGDATING_REWARD = 2483;

        public static int GC_SGPIFU_ICON_SHOW = 2484;
        public static int CG_SGPIFU_REWARD = 2485;
        #endregion

        #region 跨服世界奖励
        /// <summary>
        /// 171 and 172 continue the run that GC_KUA_FU_ENTER ends at 170.
        /// </summary>
        public static int CG_SHIJIEJIANGLI_SEND = 171;
        public static int GC_SHIJIEJIANGLI_ICON = 172;
        #endregion

        #region 矩宝阁功能

        /// <summary>
        /// The JUBAOGE block covers 2530 to 2536.
        /// </summary>
        public static int GC_JUBAOGE_RESETCOUNT = 2530; // 刷新次数
        public static int CG_JUBAOGE_UI = 2531;
        public static int GC_JUBAOGE_UI = 2532; // UI 
        public static int CG_JUBAOGE_BUY = 2533;
        public static int GC_JUBAOGE_BUY = 2534;
        public static int CG_JUBAOGE_RESET = 2535; // 刷新
        public static int GC_JUBAOGE_RESET = 2536;

        #endregion

        #region 熔炉功能 跨服金币兑换金币

        /// <summary>
        /// The RONGLU block covers 2540 to 2544. The earlier CG_MARKET_RONGLU codes use 1421 to
        /// 1428.
        /// </summary>
        public static int GC_RONGLU_ICON = 2540; // 图标
        public static int CG_RONGLU_OPEN = 2541;
        public static int GC_RONGLU_OPEN = 2542; // UI
        public static int CG_RONGLU_DUIHUAN = 2543; // 兑换
        public static int GC_RONGLU_DUIHUAN = 2544;

        #endregion

        #region 墨金候迁

        /// <summary>
        /// The MOJIN block covers 2570 to 2582.
        /// </summary>
        public static int GC_MOJIN_ENTER_YITONG = 2570;
        public static int CG_MOJIN_ENTER_MAP = 2571;
        public static int GC_MOJIN_ENTER_MAP = 2572;
        public static int CG_MOJIN_GENERAL_GO = 2573;
        public static int GC_MOJIN_GENERAL_GO = 2574;
        public static int CG_MOJIN_OPEN_BOX = 2575;
        public static int GC_MOJIN_OPEN_BOX = 2576;
        public static int CG_MOJIN_FINISH = 2577;
        public static int GC_MOJIN_FLY = 2578;
        public static int CG_MOJIN_GET_PACE = 2579;
        public static int GC_MOJIN_GET_PACE = 2580;
        public static int GC_MOJIN_GET_AWARD = 2582;

        #endregion

        #region 洗炼芳菲评分系统

        /// <summary>
        /// The XILIANFANGSONG block covers 2550 to 2558.
        /// </summary>
        public static int GC_XILIANFANGSONG_UI = 2550;
        public static int CG_XILIANFANGSONG_UI = 2551;
        public static int CG_XILIANFANGSONG_BUY = 2553;
        public static int GC_XILIANFANGSONG_BUY = 2554;
        public static int GC_XILIANFANGSONG_ICONEFF = 2556;
        public static int CG_XILIANFANGSONG_XILIAN = 2557;
        public static int GC_XILIANFANGSONG_XILIAN = 2558;
        #endregion

        #region 矿山开采
        /// <summary>
        /// The KUANGSHANKAICAI block covers 2711 to 2716, between MANZUBAOZANG (2700–2708) and
        /// NIANSHOU (2721–2726).
        /// </summary>
        public static int CG_KUANGSHANKAICAI_OPEN = 2711;
        public static int GC_KUANGSHANKAICAI_OPEN = 2712;
        public static int CG_KUANGSHANKAICAI_KAICAI = 2713;
        public static int GC_KUANGSHANKAICAI_KAICAI = 2714;
        public static int CG_KUANGSHANKAICAI_GET = 2715;
        public static int GC_KUANGSHANKAICAI_GET = 2716;
        #endregion

        #region 满族宝藏
        /// <summary>
        /// The MANZUBAOZANG block covers 2700 to 2708.
        /// </summary>
        public static int GC_MANZUBAOZANG_END = 2700;
        public static int CG_MANZUBAOZANG_OPEN = 2701;
        public static int GC_MANZUBAOZANG_OPEN = 2702;
        public static int CG_MANZUBAOZANG_SHENGJI = 2703;
        public static int GC_MANZUBAOZANG_SHENGJI = 2704;
        public static int CG_MANZUBAOZANG_KAIQI = 2705;
        public static int GC_MANZUBAOZANG_KAIQI = 2706;
        public static int CG_MANZUBAOZANG_MANJI = 2707;
        public static int GC_MANZUBAOZANG_MANJI = 2708;
        #endregion


        #region 跨服征霸
        /// <summary>
        /// The KUAFU_ZHENGBA block uses 2730 to 2752. 2733 has no GC entry with the same suffix,
        /// and 2735 is answered at 2736.
        /// </summary>
        public static int GC_KUAFU_ZHENGBA_INFO = 2730; // lan2
        public static int CG_KUAFU_ZHENGBA_ENTER_MAP = 2733; //  进入地图
        public static int GC_KUAFU_ZHENGBA_HERO_ZHENYING = 2734; // 武将阵营改变
        public static int CG_KUAFU_ZHENGBA_EXIT_MAP = 2735; // 退出地图
        public static int GC_KUAFU_ZHENGBA_EXIT_MAP = 2736; //退出结果
        public static int GC_KUAFU_ZHENGBA_RANK = 2738; // 排行榜
        public static int GC_KUAFU_ZHENGBA_WANGGUO_TIP = 2748; // 王国tips
        public static int GC_KUAFU_ZHENGBA_MIEGUO = 2750; // 灭国 tips
        public static int GC_KUAFU_ZHENGBA_END = 2752; // 结束调用
        #endregion


        #region 合服功能修改国家名 修改玩家名
        /// <summary>
        /// The HEFU block covers 173 to 180 as four request/reply pairs.
        /// </summary>
        public static int CG_HEFU_RESETNAME = 173;
        public static int GC_HEFU_RESETNAME = 174;

        public static int CG_HEFU_IS_RESETCOUNTRY = 175;
        public static int GC_HEFU_IS_RESETCOUNTRY = 176;

        public static int CG_HEFU_RESETCOUNTRY = 177;
        public static int GC_HEFU_RESETCOUNTRY = 178;

        public static int CG_HEFU_RADOMNAME = 179;
        public static int GC_HEFU_RADOMNAME = 180;
        #endregion

        #region 充值抽简
        /// <summary>
        /// The CHONG_ZHI_CHOU_JIAN block covers 2850 to 2856, with one update code at each end.
        /// </summary>
        public static int CG_CHONG_ZHI_CHOU_JIAN_UI = 2851;
        public static int GC_CHONG_ZHI_CHOU_JIAN_UI = 2852;
        public static int CG_CHONG_ZHI_CHOU_JIAN = 2853;
        public static int GC_CHONG_ZHI_CHOU_JIAN = 2854;
        public static int GC_CHONG_ZHI_CHOU_JIAN_UPDATE1 = 2850;
        public static int GC_CHONG_ZHI_CHOU_JIAN_UPDATE2 = 2856;
        #endregion


        #region 每日礼包
        /// <summary>
        /// The open request 1293 has its same-suffix reply at 1290, three below it.
        /// </summary>
        public static int CG_MEIRILIBAO_OPEN = 1293;
        public static int GC_MEIRILIBAO_OPEN = 1290;
        public static int CG_MEIRILIBAO_LINGJIANG = 1291;
        public static int GC_MEIRILIBAO_LINGJIANG = 1292;
        public static int GC_MEIRILIBAO_CLOSE = 1294;
        #endregion

        #region 新年许愿功能
        /// <summary>
        /// The XIN_NIAN_XU_YUAN block covers 2871 to 2878. 2873 has no reply code.
        /// </summary>
        public static int CG_XIN_NIAN_XU_YUAN_UI = 2871;
        public static int GC_XIN_NIAN_XU_YUAN_UI = 2872;
        public static int CG_XIN_NIAN_XU_YUAN_SELETE = 2873;
        public static int CG_XIN_NIAN_XU_YUAN_LIKE = 2875;
        public static int GC_XIN_NIAN_XU_YUAN_LIKE = 2876;
        public static int CG_XIN_NIAN_XU_YUAN_CHANGE = 2877;
        public static int GC_XIN_NIAN_XU_YUAN_CHANGE = 2878;
        #endregion

        #region 新年红包功能
        /// <summary>
        /// The UI push 2886 comes three below its CG namesake 2889.
        /// </summary>
        public static int GC_XINNIANHONGBAO_UI = 2886;
        public static int CG_XINNIANHONGBAO_GET = 2887;
        public static int GC_XINNIANHONGBAO_GET = 2888;
        public static int CG_XINNIANHONGBAO_UI = 2889;
        #endregion

        #region 年兽功能
        /// <summary>
        /// The NIANSHOU block covers 2721 to 2726.
        /// </summary>
        public static int CG_NIANSHOU_OPEN = 2721;
        public static int GC_NIANSHOU_OPEN = 2722;
        public static int CG_NIANSHOU_KILL = 2723;
        public static int GC_NIANSHOU_KILL = 2724;
        public static int CG_NIANSHOU_ZHAOHUAN = 2725;
        public static int GC_NIANSHOU_ZHAOHUAN = 2726;
        #endregion

        #region 新年点灯功能
        /// <summary>
        /// The XINNIANDENGLONG block covers 2891 to 2894, and the XINNIANFUDAI block follows at
        /// 2897 to 2900.
        /// </summary>
        public static int CG_XINNIANDENGLONG_OPEN = 2891;
        public static int GC_XINNIANDENGLONG_OPEN = 2892;
        public static int CG_XINNIANDENGLONG_DUIHUAN = 2893;
        public static int GC_XINNIANDENGLONG_DUIHUAN = 2894;
        #endregion

        #region 新年福袋功能
        public static int CG_XINNIANFUDAI_OPEN = 2897;
        public static int GC_XINNIANFUDAI_OPEN = 2898;
        public static int CG_XINNIANFUDAI_LINGJIANG = 2899;
        public static int GC_XINNIANFUDAI_LINGJIANG = 2900;
        #endregion


        #region 千人副本
        /// <summary>
        /// The QIANRENFUBEN block covers 2960 to 3000. Its GC state code is spelled QIANRECNFUBEN.
        /// </summary>
        public static int GC_QIANRECNFUBEN_STATE = 2960;
        public static int CG_QIANRENFUBEN_BAOMING = 2961;
        public static int GC_QIANRENFUBEN_BAOMING = 2962;
        public static int CG_QIANRENFUBEN_BUFFBUY = 2963;
        public static int GC_QIANRENFUBEN_BUFFBUY = 2964;
        /// <summary>
        /// 2965 has no GC entry at 2966 in this table.
        /// </summary>
        public static int CG_QIANRENFUBEN_UI = 2965;
        public static int CG_QIANRENFUBEN_ENTER = 2967;
        public static int GC_QIANRENFUBEN_ENTER = 2968;
        public static int CG_QIANRENFUBEN_QUIT = 2969;
        public static int GC_QIANRENFUBEN_QUIT = 2970;
        public static int GC_QIANRENFUBEN_JIANTAKILL = 2972;
        public static int GC_QIANRENFUBEN_WORLDSHILI = 2974;
        public static int GC_QIANRENFUBEN_EVENT = 2976;
        public static int GC_QIANRENFUBEN_BUJI = 2978;
        public static int CG_QIANRENFUBEN_BUJI_GET = 2979;
        public static int GC_QIANRENFUBEN_BUJI_GET = 2980;
        public static int CG_QIANRENFUBEN_SHIQI = 2981;
        public static int GC_QIANRENFUBEN_SHIQI = 2982;
        public static int CG_QIANRENFUBEN_ZHANGONGRANK = 2983;
        public static int GC_QIANRENFUBEN_ZHANGONGRANK = 2984;
        public static int CG_QIANRENFUBEN_MYZHANGONG = 2985;
        public static int GC_QIANRENFUBEN_MYZHANGONG = 2986;
        public static int CG_QIANRENFUBEN_ZHANLIRANK = 2987;
        public static int GC_QIANRENFUBEN_ZHANLIRANK = 2988;
        public static int GC_QIANRENFUBEN_TARGETINFO = 2990;
        public static int CG_QIANRENFUBEN_TARGETFAST = 2991;
        public static int GC_QIANRENFUBEN_TARGETFAST = 2992;
        public static int CG_QIANRENFUBEN_TARGETGET = 2993;
        public static int GC_QIANRENFUBEN_TARGETGET = 2994;
        public static int GC_QIANRENFUBEN_OVER = 2996;
        public static int GC_QIANRENFUBEN_HONGBAO = 2998;
        public static int CG_QIANRENFUBEN_HONGBAO_GET = 2999;
        public static int GC_QIANRENFUBEN_HONGBAO_GET = 3000;
        #endregion

        #region 君临 备考
        /// <summary>
        /// The JUNBEIFUBEN block covers 2901 to 2928 as consecutive request/reply pairs, plus GC
        /// pushes at 2920 and 2922.
        /// </summary>
        public static int CG_JUNBEIFUBEN_OPEN = 2901;
        public static int GC_JUNBEIFUBEN_OPEN = 2902;

        public static int CG_JUNBEIFUBEN_BUYCOUNT = 2903;
        public static int GC_JUNBEIFUBEN_BUYCOUNT = 2904;

        public static int CG_JUNBEIFUBEN_INVITE = 2905;
        public static int GC_JUNBEIFUBEN_INVITE = 2906;

        public static int CG_JUNBEIFUBEN_JOIN = 2907;
        public static int GC_JUNBEIFUBEN_JOIN = 2908;

        public static int CG_JUNBEIFUBEN_QUIT = 2909;
        public static int GC_JUNBEIFUBEN_QUIT = 2910;

        public static int CG_JUNBEIFUBEN_TIREN = 2911;
        public static int GC_JUNBEIFUBEN_TIREN = 2912;

        public static int CG_JUNBEIFUBEN_CLOSE = 2913;
        public static int GC_JUNBEIFUBEN_CLOSE = 2914;

        public static int CG_JUNBEIFUBEN_FIGHT = 2915;
        public static int GC_JUNBEIFUBEN_FIGHT = 2916;

        public static int CG_JUNBEIFUBEN_CREATETEAM = 2917;
        public static int GC_JUNBEIFUBEN_CREATETEAM = 2918;

        public static int GC_JUNBEIFUBEN_FIGHTCOUNT = 2920;
        public static int GC_JUNBEIFUBEN_FIGHTOVER = 2922;

        public static int CG_JUNBEIFUBEN_DUIHUAN = 2923;
        public static int GC_JUNBEIFUBEN_DUIHUAN = 2924;
        public static int CG_JUNBEIFUBEN_OPENDUIHUAN = 2925;
        public static int GC_JUNBEIFUBEN_OPENDUIHUAN = 2926;

        public static int CG_JUNBEIFUBEN_SHENGJI = 2927;
        public static int GC_JUNBEIFUBEN_SHENGJI = 2928;
        #endregion

        #region 日常宝藏界面

        /// <summary>
        /// The RICHANG block covers 2930 to 2934.
        /// </summary>
        public static int GC_RICHANG_INFO = 2930;
        public static int CG_RICHANG_OPEN_UI = 2931;
        public static int GC_RICHANG_OPEN_UI = 2932;
        public static int CG_RICHANG_GET_AWARD = 2933;
        public static int GC_RICHANG_GET_AWARD = 2934;

        #endregion

        #region 铜兵籍粮
        /// <summary>
        /// The TUNBINGJILIANG block uses 3280–3284. 3281 has no GC entry at 3282.
        /// </summary>
        public static int GC_TUNBINGJILIANG_LEFTTIME = 3280;
        public static int CG_TUNBINGJILIANG_OPENPANEL = 3281;
        public static int CG_TUNBINGJILIANG_BUY = 3283;
        public static int GC_TUNBINGJILIANG_BUY = 3284;
        #endregion

        #region.日常活动.界面.蜀网
        /// <summary>
        /// The SHUNWANG block covers 3260 to 3268. The request 3263 is answered one above at 3264,
        /// while the same-suffix GC_SHUNWANG_GETLV sits at 3266.
        /// </summary>
        public static int GC_SHUNWANG_MEIRI = 3260;
        public static int CG_SHUNWANG_GETMEIRI = 3261;
        public static int GC_SHUNWANG_GETMEIRI = 3262;
        public static int CG_SHUNWANG_GETLV = 3263;
        public static int GC_SHUNWANG_GETSUCCEED = 3264;
        public static int CG_SHUNWANG_GETXINSHOU = 3265;
        public static int GC_SHUNWANG_GETLV = 3266;
        public static int CG_SHUNWANG_GETVIP = 3267;
        public static int GC_SHUNWANG_GETVIP = 3268;
        #endregion

        #region.日常活动.福利.粒券兑换
        /// <summary>
        /// The LIQUANDUIHUAN block covers 3251 to 3254.
        /// </summary>
        public static int CG_LIQUANDUIHUAN_OPEN = 3251;
        public static int GC_LIQUANDUIHUAN_OPEN = 3252;
        public static int CG_LIQUANDUIHUAN_DUIHUAN = 3253;
        public static int GC_LIQUANDUIHUAN_DUIHUAN = 3254;
        #endregion

        #region 合服 七天乐
        public static int GC_HEFUQITIANLE_AWARD = 3270;
        /// <summary>
        /// Both names in this pair use the QITAINLE spelling, while the GC push above uses
        /// QITIANLE.
        /// </summary>
        public static int CG_HEFUQITAINLE_GET_AWARD = 3271;
        public static int GC_HEFUQITAINLE_GET_AWARD = 3272;
        #endregion
        #region/**防沉迷 */
        /// <summary>
        /// 151 sits apart from the 1690–1695 CHENMI block.
        /// </summary>
        public static int CG_LOGIN_LOADED = 151;//客户端登陆后 防沉迷相关
        #endregion

        #region 國家战绩（王后江湖）

        /// <summary>
        /// The single request/reply pair here is 3301/3302.
        /// </summary>
        public static int CG_WANGHOUJIANGXIANG_OPEN_UI = 3301;
        public static int GC_WANGHOUJIANGXIANG_OPEN_UI = 3302; // 结构同国战战绩相同

        #endregion

        #region 国战颁功
        /// <summary>
        /// The GUOZHANJIANGONG block covers 3310 to 3313. 3313 has no GC entry at 3314.
        /// </summary>
        public static int GC_GUOZHANJIANGONG_INFO = 3310;
        public static int CG_GUOZHANJIANGONG_GETAWARD = 3311;
        public static int GC_GUOZHANJIANGONG_GETAWARD = 3312;

        public static int CG_GUOZHANJIANGONG_OPEN_UI = 3313;
        #endregion




        #region skip
        // 登陆腾讯相关
        public static int CG_ASK_LOGIN_TENCEN = 199;
        /// <summary>
        /// The login codes use 101–106 and 111–112. 107 to 110 fall to CG_LOAD_ASSETS_OK,
        /// GC_HERO_INFO, CG_HEARTBEAT and GC_HERO_INFO_UDPATE, which are declared near the top of
        /// the class.
        /// </summary>
        public static int CG_ASK_LOGIN = 101;
        public static int GC_ASK_LOGIN = 102;
        public static int CG_ENTER_CREATE_ROLE = 103;
        /// <summary>
        /// 104 is a GC code with no CG entry one below it. 103 is CG_ENTER_CREATE_ROLE, which
        /// carries a different suffix.
        /// </summary>
        public static int GC_LOGIN_ERROR = 104;
        public static int CG_CREATE_ROLE = 105;
        public static int GC_CREATE_ROLE = 106;


        public static int CG_SERVER_CREATE_NAME = 111;
        public static int GC_SERVER_CREATE_NAME = 112;
        #endregion
    }
}
