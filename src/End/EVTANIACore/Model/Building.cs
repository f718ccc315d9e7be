/*
 * Loads building data from the building table and attaches it to a map slot.
 * BuildInfo.InitStaticData reads one row by id, using the static column indices to fill its
 * fields. For troop buildings, output is a single number. For other buildings, output and capacity
 * come from a list of attribute pairs. Building pairs one BuildInfo with a slot index, and
 * InitData loads the row and records the progress time. BuildList and VoBuildListKey link the
 * building to a build queue entry, but neither is assigned here.
 */
using End.EVTANIACore.ResService;
using System;
using System.Collections;
using System.Collections.Generic;
namespace End.EVTANIACore.Model
{
    public class BuildInfo
    {
        /// <summary>
        /// Table name used as the lookup key for ResManager.
        /// </summary>
        public static string TB_NAME = "J建筑数据表";
        /// <summary>
        /// Column positions within a row; changing one shifts which column fills which field.
        /// </summary>
        public static int NAME = 0;
        public static int BUILDTYPE = 1;
        public static int CHAN_LIANG = 2;
        public static int LEVEL = 3;
        public static int NEXT_LEVEL_ID = 4;
        public static int LEVELUPNEED = 5;
        public static int LEVELUPTIME = 6;
        public static int LEVELTIAOJIAN = 7;
        public static int POINT = 8;
        public static int BING_ZHONG = 9;
        public static int MODEL = 10;
        public static int BUILD_SERIAL = 11;
        public static int BUILD_DISCRIPT = 12;
        public static int GENERATE_EFF = 13;
        public static int TIP_DISCRIPT = 14;
        public static int HAS_GAIZHAO = 15;

        /// <summary>
        /// Slot index, set by the Building constructor, not by InitStaticData.
        /// </summary>
        public int index;
        public string discript;
        public int id;
        public string name;//建筑名称
        public int buildType;//建筑类型
        public int chanLiang;	//产量
        /// <summary>
        /// Assigned only from a *_MAX attribute pair, so it stays unchanged for troop buildings and
        /// for rows whose output column is "0".
        /// </summary>
        public int chuLiang;//上限
        public int level;		//等级
        public int next_level_id;//升级id
        public ArrayList levelUpNeed;	//升级需求
        public int levelUpTime;		//升级时间													

        public int levelTiaoJian;		//等级条件												

        public int point;		//积分															

        public int bingZhong;		//兵种															

        public int model;		//"模型id",															

        public int build_serial;		//建造序列															

        public ArrayList build_discript;//"建造描述",															

        public int generate_eff;		//"产生效率",															

        public ArrayList tip_discript;//"提示信息，用来判断升级需求",															

        public bool has_gaizhao; 		//是否可改造		

        /// <summary>
        /// Set by Building.InitData from its second argument.
        /// </summary>
        public int time;//进行到的时间
        public void InitStaticData(int id)
        {
            List<Object> data = ResManager.GetDataByKey(TB_NAME, id + "");
            this.id = id;
            name = data[NAME].ToString();
            buildType = Convert.ToInt32(data[BUILDTYPE].ToString());
            // Types 6 to 9 store a plain integer in the output column instead of attribute pairs.
            if (buildType == EnumBuildType.BU_BING || buildType == EnumBuildType.QI_BING || buildType == EnumBuildType.QIANG_BING || buildType == EnumBuildType.DUN_BING)
            {
                chanLiang = Convert.ToInt32(data[CHAN_LIANG]);
            }
            else
            {
                string changliang = data[CHAN_LIANG].ToString();
                // The string "0" means no pairs, so both chanLiang and chuLiang keep their prior
                // values.
                if ("0" != changliang)
                {
                    // Each pair is [attribute code, amount]. For example, [120, 50] sets chanLiang
                    // to 50 and [130, 9000] sets chuLiang to 9000; other codes are ignored, and if
                    // several speed pairs appear, the last one wins.
                    ArrayList changlist = GMUtil.SplicObj(changliang, ",_");
                    int i = -1;
                    while (++i < changlist.Count)
                    {
                        ArrayList chang = (ArrayList)changlist[i];
                        int type = Convert.ToInt32(chang[0]);
                        if (type == Enum_Attribute.SILVER_SPEED || type == Enum_Attribute.WOOD_SPEED || type == Enum_Attribute.FOOD_SPEED || type == Enum_Attribute.IRON_SPEED)
                        {
                            chanLiang = Convert.ToInt32(chang[1]);
                        }
                        else if (type == Enum_Attribute.SILVER_MAX || type == Enum_Attribute.WOOD_MAX || type == Enum_Attribute.FOOD_MAX || type == Enum_Attribute.IRON_MAX)
                        {
                            chuLiang = Convert.ToInt32(chang[1]);
                        }
                    }
                }
            }
            level = Convert.ToInt32(data[LEVEL]);
            next_level_id = Convert.ToInt32(data[NEXT_LEVEL_ID]);
            // Kept as the parsed list; its element layout is not interpreted here.
            levelUpNeed = GMUtil.SplicObj(data[LEVELUPNEED].ToString(), ",_");
            levelUpTime = Convert.ToInt32(data[LEVELUPTIME]);
            levelTiaoJian = Convert.ToInt32(data[LEVELTIAOJIAN]);
            point = Convert.ToInt32(data[POINT]);
            bingZhong = Convert.ToInt32(data[BING_ZHONG]);
            model = Convert.ToInt32(data[MODEL]);
            build_serial = Convert.ToInt32(data[BUILD_SERIAL]);
            generate_eff = Convert.ToInt32(data[GENERATE_EFF]);
            // Only the exact text "1" counts as true.
            has_gaizhao = data[HAS_GAIZHAO].ToString() == "1";
        }
    }
    public class Building
    {
        /// <summary>
        /// idx is the slot index; static data is loaded later, through InitData.
        /// </summary>
        public Building(int idx)
        {
            buildInfo = new BuildInfo();
            buildInfo.index = idx;
        }
        public BuildInfo buildInfo;
        /// <summary>
        /// Must be called after construction; l2 becomes buildInfo.time.
        /// </summary>
        public void InitData(int id, int l2)
        {
            buildInfo.InitStaticData(id);
            buildInfo.time = l2;
        }
        public VoBuildList BuildList;
        public string VoBuildListKey = "";
    }
}
