/*
 * State for the treasure-map feature. cango starts at 1, and shijianDic maps an int key to raw
 * ArrayList data.
 */
using System.Collections;
using System.Collections.Generic;

namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 摸金(藏宝图)
    /// </summary>
    public class Model_mojin
    {
        public int cityId;
        public int cango = 1;
        public int leftTime;
        public int awardKey;
        public int curId;
        public int pace;
        public int bestAward;
        public Dictionary<int, ArrayList> shijianDic = new Dictionary<int, ArrayList>();
    }
}
