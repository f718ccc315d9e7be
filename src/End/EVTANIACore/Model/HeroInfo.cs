/*
 * HeroInfo holds the player's level, resources, VIP and other counters as plain fields.
 * countryName maps country codes 21, 22 and 23 to one-character names, and any other code to its
 * number as text.
 */
using End.EVTANIACore.ResService;
namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 玩家模型
    /// </summary>
    public class HeroInfo
    {
        public long id;
        public int level;
        public long exp;
        public int country;
        public string countryName
        {
            get
            {
                // For example, 22 returns "蜀" and 0 returns "0".
                switch (country)
                {
                    case 21: return "魏";
                    case 22: return "蜀";
                    case 23: return "吴";
                }
                return country.ToString();
            }
        }
        public int sex;
        public string name;
        public int speedMap;
        public int totalFighting;
        /// <summary>
        /// Resource amounts are long, while level and fighting values are int.
        /// </summary>
        public long wood;
        public long food;
        public long iron;
        public long money;
        public long silver;
        public int vipLevel;
        public long vipExp;
        public long serverTimeGetTime;
        public long serverTime;
        /// <summary>
        /// 军功
        /// </summary>
        public int jungong;
        public int shengWang;
        public int xunbaoka;
        public int meijiu;
        public int baoma;
        public int shuhua;
    }
}
