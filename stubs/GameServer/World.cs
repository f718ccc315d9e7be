/*
 * 替代品：游戏服务器替代服务（不是真服务器）的世界状态。
 * 从世界文件(world.txt，格式见其开头)读出各账号的状态；资源表经客户端的 ResManager 读(程序目录 Res 下)。
 */
using System;
using System.Collections.Generic;
using System.IO;
using End.EVTANIACore.ResService;
using System.Linq;
using System.Text;

namespace GameServer
{
    /// <summary>
    /// 资源表：经客户端的 ResManager 读 Res 下的表，行转成字符串
    /// </summary>
    public static class ResTable
    {
        public static Dictionary<string, List<object>> Get(string table)
        {
            return ResManager.GetDBByName(table).Data;
        }

        public static string[] Row(string table, object key)
        {
            List<object> row = ResManager.GetDataByKey(table, key.ToString());
            return row == null ? null : row.ConvertAll(Convert.ToString).ToArray();
        }
    }

    public class Hero
    {
        public long id;
        public int level, country, sex, speedMap, totalFighting, vipLevel, jungong;
        public long exp, wood, food, iron, money, silver, vipExp;
        public string name;
    }

    public class General
    {
        public long idServer;
        public int idExcel, level, status, cityId, statusInCity = 4, muBingTime;
        public long exp, max, now;
    }

    public class Quest
    {
        public int id, status;
        public string progress;
        /// <summary>
        /// 空任务格(id 0)的到期时间
        /// </summary>
        public DateTime timeUp;
    }

    public class BuildQueue
    {
        public string slot;
        public int oldId;
        public DateTime endTime;
    }

    public class MinSheng
    {
        public long serverId;
        public int tableId, leftTime, cityId, num;
        public bool opened;
        public int Type { get { return Convert.ToInt32(ResTable.Row("TB_MINGSHENG", tableId)[0]); } }
    }

    public class Kuang
    {
        public string ownerName = "";
        public int country, time;
        public long ownerId;
    }

    public class Escort
    {
        public int type;
        public DateTime endTime;
    }

    public class Fight
    {
        public long fightId;
        public MinSheng shijian;
        public long npcHp;
    }

    /// <summary>
    /// 一个账号的全部状态；公开字段供同进程的测试查看
    /// </summary>
    public class Account
    {
        public string user, password;
        public Hero hero = new Hero();
        // 国家
        public int office, zhengzhaoling, canJuanxian, juanxianCount;
        // 国战
        public int fightStatus, fightStage, personal, nextPersonal, side = 1, nextSide = 1;
        public List<int> claimedFightAwards = new List<int>();
        public List<General> generals = new List<General>();
        /// <summary>
        /// 城市ID -> [状态, 国家]
        /// </summary>
        public Dictionary<int, int[]> cities = new Dictionary<int, int[]>();
        /// <summary>
        /// 建筑位置 -> 当前建筑ID(J建筑数据表的键，等级见其第 3 列)
        /// </summary>
        public Dictionary<string, int> buildings = new Dictionary<string, int>();
        public int buildQueueCount = 1;
        /// <summary>
        /// 建筑序列键 -> 正在升级的建筑
        /// </summary>
        public Dictionary<string, BuildQueue> buildQueues = new Dictionary<string, BuildQueue>();
        public List<Quest> quests = new List<Quest>();
        public List<int> claimedQuestAwards = new List<int>();
        public int gongxun, gongxunLeft, zhanchengNum, shadiNum, zhugongNum, gongxunOpened;
        public int todayQianDao, qianDaoGap;
        public DateTime nextQianDao;
        public int hongbao, hongbaoYuanbao;
        public int richangJF;
        public List<int> richangClaimed = new List<int>();
        public List<MinSheng> shijian = new List<MinSheng>();
        public List<long> finishedShijian = new List<long>();
        public int todayMinSheng;
        public Fight fight;
        public int fightWins;
        public long kuangquId;
        public int kuangquTableId, tili, costSerch;
        public Dictionary<int, Kuang> kuangs = new Dictionary<int, Kuang>();
        public int husongLeft, husongSeconds = 60;
        public Escort husong;
        public int husongDone;
        public int mojinCity, mojinLeftTime, mojinAwardKey, mojinCurId, mojinPace, mojinBestAward;
        public bool mojinEntered;
        public List<int[]> mojinPoints = new List<int[]>();
        /// <summary>
        /// 背包：[服务器ID, 模板ID, 数量, 属性]
        /// </summary>
        public List<long[]> bag = new List<long[]>();
        public List<string[]> activities = new List<string[]>();
        public int heartbeats, mapId = 1000001;

        public General GetGeneral(long id)
        {
            return generals.Find(g => g.idServer == id);
        }

        public int BuildingLevel(string slot)
        {
            return Convert.ToInt32(ResTable.Row("J建筑数据表", buildings[slot])[3]);
        }
    }

    public static class WorldFile
    {
        public static Dictionary<string, Account> Load(string file)
        {
            Dictionary<string, Account> accounts = new Dictionary<string, Account>();
            Account a = null;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split(new char[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Func<int, int> I = i => Convert.ToInt32(f[i]);
                Func<int, long> L = i => Convert.ToInt64(f[i]);
                switch (f[0])
                {
                    case "account":
                        a = new Account { user = f[1], password = f[2] };
                        accounts[a.user] = a;
                        break;
                    case "hero":
                        a.hero = new Hero
                        {
                            id = L(1), level = I(2), exp = L(3), country = I(4), sex = I(5), name = f[6], speedMap = I(7),
                            totalFighting = I(8), wood = L(9), food = L(10), iron = L(11), money = L(12), silver = L(13),
                            vipLevel = I(14), vipExp = L(15), jungong = I(16)
                        };
                        break;
                    case "country":
                        a.office = I(1); a.zhengzhaoling = I(2); a.canJuanxian = I(3); a.fightStatus = I(4);
                        a.fightStage = I(5); a.personal = I(6); a.nextPersonal = I(7); a.side = I(8); a.nextSide = I(9);
                        break;
                    case "general":
                        a.generals.Add(new General { idServer = L(1), idExcel = I(2), level = I(3), cityId = I(4), max = L(5), now = L(6) });
                        break;
                    case "city": a.cities[I(1)] = new int[] { I(2), I(3) }; break;
                    case "building": a.buildings[f[1]] = I(2); break;
                    case "buildqueue": a.buildQueueCount = I(1); break;
                    case "quest": a.quests.Add(new Quest { id = I(1), status = I(2), progress = f[3] }); break;
                    case "gongxun":
                        a.gongxun = I(1); a.gongxunLeft = I(2); a.zhanchengNum = I(3); a.shadiNum = I(4); a.zhugongNum = I(5);
                        break;
                    case "qiandao": a.todayQianDao = I(1); a.qianDaoGap = I(2); break;
                    case "hongbao": a.hongbao = I(1); a.hongbaoYuanbao = I(2); break;
                    case "richang":
                        a.richangJF = I(1);
                        for (int i = 2; i < f.Length; i++) a.richangClaimed.Add(I(i));
                        break;
                    case "event":
                        a.shijian.Add(new MinSheng { serverId = L(1), tableId = I(2), leftTime = I(3), cityId = I(4), num = I(5) });
                        break;
                    case "mine": a.kuangquId = L(1); a.kuangquTableId = I(2); a.tili = I(3); a.costSerch = I(4); break;
                    case "kuang": a.kuangs[I(1)] = new Kuang { ownerName = f[2], country = I(3), ownerId = L(4) }; break;
                    case "escort": a.husongLeft = I(1); a.husongSeconds = I(2); break;
                    case "mojin":
                        a.mojinCity = I(1); a.mojinLeftTime = I(2); a.mojinAwardKey = I(3); a.mojinCurId = I(4);
                        a.mojinPace = I(5); a.mojinBestAward = I(6);
                        break;
                    case "point": a.mojinPoints.Add(new int[] { I(1), I(2) }); break;
                    case "bag": a.bag.Add(new long[] { L(1), L(2), L(3), L(4) }); break;
                    case "activity": a.activities.Add(f.Skip(1).ToArray()); break;
                    default: Console.WriteLine("世界文件：不认识的行 " + line); break;
                }
            }
            return accounts;
        }
    }
}
