/*
 * Parses fight rows into value objects. VoFightZheng reads a ten-field ArrayList in the order
 * listed on the class, and VoFightMember reads two fields of a string array. The two small classes
 * hold mutable static int codes used to test the general type and the attack side.
 */
using System;
using System.Collections;

namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 战斗阵上的一员：[0] 将领ID，[1] 方向，[2] 类型，[3] 系统ID，[4] 玩家名，[5] 国家，[6] 最大兵力，[7] 等级，[8] 兵力，[9] 阵位
    /// </summary>
    public class VoFightZheng
    {
        public long generalId;
        public int direct;
        public int generalType;
        public int generalSysId;
        public string userName;
        public int country;
        public long hpMax;
        public int level;
        public long hp;
        public int zheng;

        public void InitDataNormal(ArrayList data)
        {
            // Each field is read by fixed position. A shorter list throws
            // ArgumentOutOfRangeException, and a value that cannot be converted throws from
            // Convert.
            generalId = Convert.ToInt64(data[0]);
            direct = Convert.ToInt32(data[1]);
            generalType = Convert.ToInt32(data[2]);
            generalSysId = Convert.ToInt32(data[3]);
            userName = data[4].ToString();
            country = Convert.ToInt32(data[5]);
            hpMax = Convert.ToInt64(data[6]);
            level = Convert.ToInt32(data[7]);
            hp = Convert.ToInt64(data[8]);
            zheng = Convert.ToInt32(data[9]);
        }
    }

    /// <summary>
    /// 战斗成员，字段顺序同 ModelFightZheng.ChangeZhengHeadInfo
    /// </summary>
    public class VoFightMember
    {
        public long generalGUId;
        public int type;

        public VoFightMember(string[] data)
        {
            // Only entries 2 and 3 are read; entries 0 and 1 are ignored.
            type = Convert.ToInt32(data[2]);
            generalGUId = Convert.ToInt64(data[3]);
        }
    }

    public class EnumFightObjType
    {
        public static int NPC_ZHU_JIANG = 2;
    }

    public class EnumFightDirect
    {
        public static int ATTACK = 1;
    }
}
