/*
 * 替代品：游戏服务器替代服务（不是真服务器）的一个连接。
 * 登录(101)后，客户端加载完毕(107)时按 108、450、600、1210、其余 的顺序推送账号状态；
 * 其后的每个请求按账号状态作答。应答的形状即客户端各 Handler 所解析的形状。
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using End.EVTANIACore.NetService;

namespace GameServer
{
    public class Session
    {
        private GameServer server;
        private TcpClient client;
        private NetworkStream stream;
        private Account a;
        private static long fightSeq = 1;
        /// <summary>
        /// 将领ID -> 寻路目标城市
        /// </summary>
        private Dictionary<long, int> routeTarget = new Dictionary<long, int>();

        public Session(GameServer server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                byte[] body;
                while ((body = MessageCodec.ReadFrame(stream)) != null)
                {
                    int type;
                    List<object> data = MessageCodec.Decode(body, out type);
                    if (a == null)
                    {
                        if (type == 101) Login(data);
                        else Console.WriteLine("未登录，忽略请求 " + type);
                        continue;
                    }
                    lock (a)
                    {
                        Handle(type, data);
                    }
                }
            }
            catch (Exception e)
            {
                if (client.Connected) Console.WriteLine("连接出错：" + e.Message);
            }
            client.Close();
        }

        private void Send(int type, params object[] values)
        {
            byte[] frame = MessageCodec.Encode(type, values);
            lock (this)
            {
                stream.Write(frame, 0, frame.Length);
            }
        }

        private static List<object> L(params object[] values)
        {
            return new List<object>(values);
        }

        private void Login(List<object> data)
        {
            Account acc = data.Count == 2 ? server.GetAccount(Convert.ToString(data[0])) : null;
            if (acc == null || acc.password != Convert.ToString(data[1]))
            {
                Send(104, "用户名或密码错误");
                return;
            }
            a = acc;
            Send(102, 1);
        }

        private void Handle(int type, List<object> d)
        {
            switch (type)
            {
                case 107: PushAll(); break;
                case 109: a.heartbeats++; CheckTimers(); break;
                case 301: BuildLevelUp(Convert.ToInt32(d[0])); break;
                case 305: BuildFast(Convert.ToInt32(d[0])); break;
                case 311: MuBing(Convert.ToInt64(d[0])); break;
                case 2201: QuestAward(Convert.ToInt32(d[0])); break;
                case 2205: QuestTimeUp(Convert.ToInt32(d[0])); break;
                case 1321: Gongxun(); break;
                case 2181: Send(2182, 0, a.todayQianDao, QianDaoSeconds(), 5 - a.todayQianDao, L(), 0, 0); break;
                case 2183: QianDao(); break;
                case 753: Hongbao(); break;
                case 2931: Send(2932, a.richangJF, 0, L(a.richangClaimed.Cast<object>().ToArray())); break;
                case 2933: Richang(Convert.ToInt32(d[0])); break;
                case 709: Juanxian(); break;
                case 673: a.mapId = Convert.ToInt32(d[1]); break;
                case 689: break;
                case 601: Route(Convert.ToInt64(d[0]), Convert.ToInt32(d[1])); break;
                case 603: Move(Convert.ToInt64(d[0]), Convert.ToInt32(d[1])); break;
                case 619: TuJing(Convert.ToInt64(d[0]), Convert.ToInt32(d[1])); break;
                case 621: DanTiao(Convert.ToInt32(d[0]), Convert.ToInt64(d[1])); break;
                case 823: CountryFightAward(Convert.ToInt32(d[0])); break;
                case 1219: OpenShijian(Convert.ToInt64(d[0])); break;
                case 1217: LingquShijian(Convert.ToInt64(d[0])); break;
                case 1211: DeleteShijian(Convert.ToInt64(d[0])); break;
                case 581: KaiZhan((ArrayList)d[1]); break;
                case 2267: KuangzhanEnter(); break;
                case 2265: KuangzhanSearch(); break;
                case 2273: Zhanling(Convert.ToInt64(d[0]), Convert.ToInt32(d[1])); break;
                case 1057: CheckTimers(); HusongPanel(); break;
                case 1051: StartHusong(Convert.ToInt32(d[0])); break;
                case 281: Send(2570, a.mojinCity, a.mojinEntered ? 1 : 0, a.mojinLeftTime); break;
                case 2571: MojinEnterMap(); break;
                default: Console.WriteLine(a.user + " 未处理的请求 " + type); break;
            }
        }

        #region 登录后推送
        private void PushAll()
        {
            Hero h = a.hero;
            Send(108, h.id, h.level, h.exp, h.country, h.sex, h.name, h.speedMap, h.totalFighting, h.wood, h.food, h.iron,
                h.money, h.silver, h.vipLevel, h.vipExp, (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds, h.jungong);
            PushGenerals();
            Send(600, L(a.cities.Select(c => (object)L(c.Key, c.Value[0], c.Value[1])).ToArray()), 0);
            PushShijian();
            Send(1226, L(L(5, 1800), L(8, 1800)));
            SendHero(116, 1015);
            Send(724, a.office, 0, a.zhengzhaoling, 0, 0, 0, 0, 0, 0, 0);
            Send(700, L(L(4, a.canJuanxian), L(7, a.zhengzhaoling)));
            Send(702, 0, 0, a.canJuanxian);
            PushBuildings();
            Send(2200, L(a.quests.Select(q => (object)L(q.id, q.status, q.progress, QuestSeconds(q))).ToArray()));
            Send(500, 1, L(a.bag.Select(b => (object)L(b[0], (int)b[1], (int)b[2], (int)b[3])).ToArray()));
            foreach (string[] act in a.activities)
            {
                Send(164, Convert.ToInt32(act[0]), Convert.ToInt64(act[1]), Convert.ToInt64(act[2]), Convert.ToInt32(act[3]), act[4]);
            }
            Send(1324, a.gongxun, a.gongxunLeft, L(), a.zhanchengNum, a.shadiNum, a.zhugongNum);
            Send(750, a.hongbao);
            Send(2930, 5 - a.richangClaimed.Count, Math.Min(a.richangJF / 20, 5) - a.richangClaimed.Count);
            Send(2180, QianDaoSeconds());
            Send(822, 0, 0, 0, 0, a.fightStatus);
            if (a.fightStatus > 1) PushCountryFightPanel();
            Send(1068, a.husongLeft);
        }

        private void PushGenerals()
        {
            List<object> list = new List<object>();
            foreach (General g in a.generals)
            {
                // 类型须与 JiangLingInfo.InitServer 的拆箱一致：long 的是 ID、经验、兵力、最大/当前兵力
                list.Add(L(g.idServer, g.idExcel, g.level, g.exp, g.status, g.level * 100, 10, 10, 10, g.now,
                    g.level * 5, g.level * 5, 0, 0, 0, a.mapId, g.cityId, g.statusInCity, g.max, g.now, g.muBingTime, 0, 0));
            }
            Send(450, list);
        }

        private void PushShijian()
        {
            Send(1210, L(a.shijian.Select(m => (object)L(m.serverId, m.tableId, m.leftTime, m.cityId, m.num)).ToArray()));
        }

        private void PushBuildings()
        {
            List<object> list = new List<object>();
            foreach (KeyValuePair<string, int> b in a.buildings)
            {
                // 正在升级的建筑报升级前的 ID，完成时客户端再收 304/300
                string key = a.buildQueues.Where(q => q.Value.slot == b.Key).Select(q => q.Key).FirstOrDefault();
                int id = key == null ? b.Value : a.buildQueues[key].oldId;
                list.Add(L(id, Convert.ToInt32(ResTable.Row("J建筑数据表", id)[3]), key ?? "0"));
            }
            Send(300, list, a.buildQueueCount);
        }

        private void PushCountryFightPanel()
        {
            Send(828, a.fightStage, a.personal, FightState(a.fightStage, a.side, a.personal), a.nextPersonal,
                FightState(a.fightStage + 1, a.nextSide, a.nextPersonal), L(), 0, 0, a.side, a.nextSide);
        }

        /// <summary>
        /// 发送角色属性变化，键同 HeroInfoHandler.UpdateHeroInfo
        /// </summary>
        private void SendHero(params int[] keys)
        {
            Hero h = a.hero;
            Dictionary<int, long> v = new Dictionary<int, long>() {
                { 101, h.level }, { 107, h.money }, { 108, h.silver }, { 109, h.wood }, { 110, h.food }, { 111, h.iron },
                { 116, 0 }, { 1015, h.jungong } };
            Send(110, L(keys.Select(k => (object)L(k, v[k])).ToArray()));
        }

        /// <summary>
        /// 按属性码加减角色资源，不够时返回 false 且不扣
        /// </summary>
        private bool AddRes(int attr, long n)
        {
            Hero h = a.hero;
            long cur = attr == 107 ? h.money : attr == 108 ? h.silver : attr == 109 ? h.wood : attr == 110 ? h.food : attr == 111 ? h.iron : 0;
            if (cur + n < 0) return false;
            if (attr == 107) h.money += n;
            else if (attr == 108) h.silver += n;
            else if (attr == 109) h.wood += n;
            else if (attr == 110) h.food += n;
            else if (attr == 111) h.iron += n;
            else return false;
            return true;
        }

        /// <summary>
        /// 到时的建筑升级和护送
        /// </summary>
        private void CheckTimers()
        {
            foreach (string key in a.buildQueues.Where(q => q.Value.endTime <= DateTime.Now).Select(q => q.Key).ToList())
            {
                string slot = a.buildQueues[key].slot;
                a.buildQueues.Remove(key);
                Send(304, 1, a.buildings[slot]);
                PushBuildings();
            }
            if (a.husong != null && a.husong.endTime <= DateTime.Now)
            {
                a.husong = null;
                a.husongDone++;
                Send(1062);
            }
        }
        #endregion

        #region 建筑
        private void BuildLevelUp(int id)
        {
            string slot = a.buildings.Where(b => b.Value == id).Select(b => b.Key).FirstOrDefault();
            string[] row = ResTable.Row("J建筑数据表", id);
            string key = ResTable.Get("TB_BuildList").Keys.Take(a.buildQueueCount).FirstOrDefault(k => !a.buildQueues.ContainsKey(k));
            if (slot == null || row == null || row[4] == "0" || key == null || a.buildQueues.Values.Any(q => q.slot == slot))
            {
                Send(302, 0, id, 0, "0");
                return;
            }
            List<int[]> needs = row[5].Split(',').Select(s => s.Split('_')).Where(p => p.Length == 2)
                .Select(p => new int[] { Convert.ToInt32(p[0]), Convert.ToInt32(p[1]) }).ToList();
            Hero h = a.hero;
            long[] saved = { h.money, h.silver, h.wood, h.food, h.iron };
            foreach (int[] n in needs)
            {
                if (!AddRes(n[0], -n[1]))
                {
                    h.money = saved[0]; h.silver = saved[1]; h.wood = saved[2]; h.food = saved[3]; h.iron = saved[4];
                    Send(302, 0, id, 0, "0");
                    return;
                }
            }
            int time = Convert.ToInt32(row[6]);
            a.buildings[slot] = Convert.ToInt32(row[4]);
            a.buildQueues[key] = new BuildQueue { slot = slot, oldId = id, endTime = DateTime.Now.AddSeconds(time) };
            Send(302, 1, id, time, key);
            SendHero(needs.Select(n => n[0]).ToArray());
        }

        private void BuildFast(int id)
        {
            string key = a.buildQueues.Where(q => q.Value.oldId == id || a.buildings[q.Value.slot] == id).Select(q => q.Key).FirstOrDefault();
            if (key == null)
            {
                Send(306, 0, id, "0");
                return;
            }
            string slot = a.buildQueues[key].slot;
            a.buildQueues.Remove(key);
            Send(306, 1, a.buildings[slot], key);
        }
        #endregion

        #region 将领与地图
        private void MuBing(long id)
        {
            General g = a.GetGeneral(id);
            if (g == null || g.now >= g.max || a.zhengzhaoling <= 0)
            {
                Console.WriteLine(a.user + " 不能募兵 " + id);
                return;
            }
            a.zhengzhaoling--;
            g.now = g.max;
            Send(478, L(L(g.idServer, g.max, g.now, g.muBingTime)));
            Send(700, L(L(7, a.zhengzhaoling)));
        }

        private static List<int> Near(int cityId)
        {
            string[] row = ResTable.Row("TB_CITY", cityId);
            return row == null ? new List<int>() : row[6].Split('_').Select(s => Convert.ToInt32(s)).ToList();
        }

        /// <summary>
        /// 广度优先找路，返回不含起点的城市序列，走不通为空
        /// </summary>
        public static List<int> FindPath(int from, int to)
        {
            Dictionary<int, int> prev = new Dictionary<int, int>() { { from, from } };
            Queue<int> queue = new Queue<int>();
            queue.Enqueue(from);
            while (queue.Count > 0 && !prev.ContainsKey(to))
            {
                int c = queue.Dequeue();
                foreach (int n in Near(c))
                {
                    if (prev.ContainsKey(n)) continue;
                    prev[n] = c;
                    queue.Enqueue(n);
                }
            }
            List<int> path = new List<int>();
            if (!prev.ContainsKey(to)) return path;
            for (int c = to; c != from; c = prev[c]) path.Insert(0, c);
            return path;
        }

        private void Route(long jlId, int cityId)
        {
            General g = a.GetGeneral(jlId);
            List<int> path = g == null ? new List<int>() : FindPath(g.cityId, cityId);
            routeTarget[jlId] = cityId;
            Send(602, jlId, L(path.Cast<object>().ToArray()));
        }

        private void Move(long jlId, int cityId)
        {
            General g = a.GetGeneral(jlId);
            if (g == null || !Near(g.cityId).Contains(cityId))
            {
                Send(604, jlId, 0);
                if (g != null) Send(614, jlId, g.cityId);
                return;
            }
            g.cityId = cityId;
            int status = a.cities.ContainsKey(cityId) && a.cities[cityId][0] == 2 ? 2 : 4;
            bool statusChanged = g.statusInCity != status;
            g.statusInCity = status;
            Send(604, jlId, 1);
            int target;
            if (routeTarget.TryGetValue(jlId, out target) && target == cityId)
            {
                routeTarget.Remove(jlId);
                Send(614, jlId, cityId);
            }
            if (statusChanged) Send(654, jlId, status);
        }

        private void TuJing(long jlId, int cityId)
        {
            General g = a.GetGeneral(jlId);
            if (g == null || g.now <= 0)
            {
                Send(620, 1, jlId);
                return;
            }
            int[] c;
            if (!Near(g.cityId).Contains(cityId) || !a.cities.TryGetValue(cityId, out c) || (c[0] != 2 && c[1] == a.hero.country))
            {
                Send(620, 3, jlId);
                return;
            }
            int status = c[0] == 2 ? 2 : 4;
            bool statusChanged = g.statusInCity != status;
            g.cityId = cityId;
            g.statusInCity = status;
            Send(620, 4, jlId);
            if (statusChanged) Send(654, jlId, status);
        }

        private void DanTiao(int cityId, long jlId)
        {
            General g = a.GetGeneral(jlId);
            if (g == null || g.cityId != cityId || g.statusInCity != 2)
            {
                Send(622, 2);
                return;
            }
            g.statusInCity = 5;
            Send(622, 4);
        }

        /// <summary>
        /// 国战个人目标的状态：1 未达成，2 可领，3 已领
        /// </summary>
        private int FightState(int stage, int side, int personal)
        {
            string[] row = ResTable.Row("TB_Guozhang_Geren_Mubiao", stage);
            if (row == null) return 1;
            if (a.claimedFightAwards.Contains(stage)) return 3;
            int target = Convert.ToInt32(row[side == 3 ? 7 : side == 2 ? 5 : 2].Split('_')[1]);
            return personal >= target ? 2 : 1;
        }

        private void CountryFightAward(int awardId)
        {
            foreach (int stage in new int[] { a.fightStage, a.fightStage + 1 })
            {
                string[] row = ResTable.Row("TB_Guozhang_Geren_Mubiao", stage);
                int state = stage == a.fightStage ? FightState(stage, a.side, a.personal) : FightState(stage, a.nextSide, a.nextPersonal);
                if (row != null && Convert.ToInt32(row[2].Split('_')[0]) == awardId && state == 2)
                {
                    a.claimedFightAwards.Add(stage);
                    Send(824, 1);
                    PushCountryFightPanel();
                    return;
                }
            }
            Send(824, 0);
        }
        #endregion

        #region 任务与每日奖励
        private int QuestSeconds(Quest q)
        {
            return q.id == 0 ? Math.Max(0, (int)(q.timeUp - DateTime.Now).TotalSeconds) : 0;
        }

        private void QuestAward(int idx)
        {
            if (idx < 0 || idx >= a.quests.Count || a.quests[idx].status != 3)
            {
                Send(2202, 0);
                return;
            }
            Quest q = a.quests[idx];
            string[] row = ResTable.Row("TB_QUEST", q.id);
            a.claimedQuestAwards.Add(q.id);
            string[] award = row[8].Split('_');
            AddRes(Convert.ToInt32(award[0]), Convert.ToInt64(award[1]));
            Send(2202, 1);
            SendHero(Convert.ToInt32(award[0]));
            int back = Convert.ToInt32(row[3]);
            a.quests[idx] = back != 0 ? new Quest { id = back, status = 2, progress = "0" }
                : new Quest { id = 0, status = 1, progress = "0", timeUp = DateTime.Now.AddSeconds(600) };
            Send(2206, idx, a.quests[idx].id, a.quests[idx].status, "0", QuestSeconds(a.quests[idx]));
        }

        private void QuestTimeUp(int idx)
        {
            if (idx < 0 || idx >= a.quests.Count || a.quests[idx].id != 0 || QuestSeconds(a.quests[idx]) > 5)
            {
                Console.WriteLine(a.user + " 任务格未到时 " + idx);
                return;
            }
            string id = ResTable.Get("TB_QUEST").Keys.FirstOrDefault(k =>
                !a.quests.Any(q => q.id.ToString() == k) && !a.claimedQuestAwards.Contains(Convert.ToInt32(k)));
            a.quests[idx] = id != null ? new Quest { id = Convert.ToInt32(id), status = 2, progress = "0" }
                : new Quest { id = 0, status = 1, progress = "0", timeUp = DateTime.Now.AddSeconds(600) };
            Send(2206, idx, a.quests[idx].id, a.quests[idx].status, "0", QuestSeconds(a.quests[idx]));
        }

        private void Gongxun()
        {
            if (a.gongxunLeft <= 0)
            {
                Send(1322, 0, L());
                return;
            }
            a.gongxunLeft--;
            a.gongxunOpened++;
            AddRes(108, 100);
            Send(1322, 1, L(L(108, 100)));
            Send(1326, 1, a.gongxunLeft, L());
            SendHero(108);
        }

        private int QianDaoSeconds()
        {
            return Math.Max(0, (int)(a.nextQianDao - DateTime.Now).TotalSeconds);
        }

        private void QianDao()
        {
            if (a.todayQianDao >= 5 || QianDaoSeconds() > 0)
            {
                Send(2184, 0);
                return;
            }
            a.todayQianDao++;
            a.nextQianDao = DateTime.Now.AddSeconds(a.qianDaoGap);
            AddRes(108, 50);
            Send(2184, 1);
            Send(2180, a.qianDaoGap);
            SendHero(108);
        }

        private void Hongbao()
        {
            if (a.hongbao <= 0)
            {
                Send(750, 0);
                return;
            }
            a.hongbao--;
            AddRes(107, a.hongbaoYuanbao);
            Send(754, a.hongbaoYuanbao);
            SendHero(107);
            if (a.hongbao > 0) Send(750, a.hongbao);
        }

        private void Richang(int tier)
        {
            if (tier < 1 || tier > 5 || a.richangClaimed.Contains(tier) || a.richangJF < tier * 20)
            {
                Send(2930, 5 - a.richangClaimed.Count, Math.Min(a.richangJF / 20, 5) - a.richangClaimed.Count);
                return;
            }
            a.richangClaimed.Add(tier);
            AddRes(108, 20 * tier);
            Send(2934, tier);
            SendHero(108);
        }

        private void Juanxian()
        {
            if (a.canJuanxian == 1 && AddRes(108, -100))
            {
                a.canJuanxian = 0;
                a.juanxianCount++;
                SendHero(108);
            }
            Send(700, L(L(4, a.canJuanxian)));
        }
        #endregion

        #region 民生与剿匪
        private MinSheng FindShijian(long serverId)
        {
            return a.shijian.Find(m => m.serverId == serverId);
        }

        private void OpenShijian(long serverId)
        {
            MinSheng m = FindShijian(serverId);
            int cap = Convert.ToInt32(ResTable.Row("TB_ParamList", 58)[0]);
            int status = m == null ? 0 : !a.generals.Any(g => g.cityId == m.cityId) ? 2 : a.todayMinSheng >= cap ? 3 : 1;
            if (status == 1)
            {
                m.opened = true;
                a.todayMinSheng++;
            }
            Send(1220, status, serverId, a.todayMinSheng);
            if (status == 1 && (m.Type == 5 || m.Type == 8)) BeginFight(m);
        }

        private void LingquShijian(long serverId)
        {
            MinSheng m = FindShijian(serverId);
            if (m == null || !m.opened || m.Type == 5 || m.Type == 8)
            {
                Send(1218, 0, 0, 0, 0, 0, 0);
                return;
            }
            string[] row = ResTable.Row("TB_MINGSHENG", m.tableId);
            int item = Convert.ToInt32(row[3]);
            int attr = item == 400002 ? 108 : item == 400013 ? 109 : item == 400014 ? 110 : item == 400015 ? 111 : 107;
            int num = Convert.ToInt32(row[7]) * m.num;
            AddRes(attr, num);
            a.shijian.Remove(m);
            a.finishedShijian.Add(serverId);
            Send(1218, 1, item, m.num, num, 0, 1);
            SendHero(attr);
        }

        private void DeleteShijian(long serverId)
        {
            MinSheng m = FindShijian(serverId);
            if (m != null) a.shijian.Remove(m);
            Send(1222, serverId, a.shijian.Count);
        }

        /// <summary>
        /// 剿匪开战：582 战斗开始 [战斗ID, 战斗类型, 玩法, 地图, 城市]，592 阵上各员(VoFightZheng.InitDataNormal 的 10 项)
        /// </summary>
        private void BeginFight(MinSheng m)
        {
            long hp = Convert.ToInt64(ResTable.Row("TB_MINGSHENG", m.tableId)[5]);
            a.fight = new Fight { fightId = Interlocked.Increment(ref fightSeq), shijian = m, npcHp = hp };
            List<object> zheng = new List<object>();
            foreach (General g in a.generals.Where(g => g.cityId == m.cityId))
            {
                zheng.Add(L(g.idServer, 1, 1, g.idExcel, a.hero.name, a.hero.country, g.max, g.level, g.now, zheng.Count));
            }
            zheng.Add(L(-m.serverId, 2, 2, m.tableId, "山贼", 0, hp, 1, hp, 0));
            Send(582, a.fight.fightId, 1, 1, a.mapId, m.cityId);
            Send(592, zheng);
        }

        /// <summary>
        /// 开战：我方兵力合计胜过山贼兵力即胜，双方按对方兵力折损；584 [战斗ID, 1 胜 0 负, 战斗类型]
        /// </summary>
        private void KaiZhan(ArrayList zhengxing)
        {
            Fight f = a.fight;
            if (f == null)
            {
                Console.WriteLine(a.user + " 没有战斗，忽略开战");
                return;
            }
            a.fight = null;
            List<General> gs = zhengxing.Cast<ArrayList>().Select(z => a.GetGeneral(Convert.ToInt64(z[0]))).Where(g => g != null).ToList();
            long total = gs.Sum(g => g.now);
            bool win = total > f.npcHp;
            long loss = gs.Count == 0 ? 0 : Math.Min(total, f.npcHp) / gs.Count;
            Send(584, f.fightId, win ? 1 : 0, 1);
            foreach (General g in gs)
            {
                g.now = Math.Max(0, g.now - loss);
                Send(490, g.idServer, g.max, g.now);
            }
            if (win)
            {
                a.fightWins++;
                a.shijian.Remove(f.shijian);
                a.finishedShijian.Add(f.shijian.serverId);
                Send(1224, f.shijian.serverId);
            }
            else
            {
                f.shijian.opened = false;
            }
        }
        #endregion

        #region 矿战、护送、摸金
        private void PushKuangqu()
        {
            List<object> list = new List<object>();
            foreach (string s in ResTable.Row("TB_KUANGQU", a.kuangquTableId)[3].Split(','))
            {
                int id = Convert.ToInt32(s.Split('_')[0]);
                Kuang k;
                if (!a.kuangs.TryGetValue(id, out k)) a.kuangs[id] = k = new Kuang();
                list.Add(L(k.ownerName, k.country, id, k.time, k.ownerId, 0));
            }
            Send(2264, a.kuangquId, a.tili, 0, a.kuangquTableId, list);
        }

        private void KuangzhanEnter()
        {
            bool have = a.kuangs.Values.Any(k => k.ownerId == a.hero.id);
            Send(2268, have ? 1 : 0, a.kuangquId, a.costSerch);
            Send(2280, a.tili);
            if (a.kuangquTableId != 0) PushKuangqu();
        }

        private void KuangzhanSearch()
        {
            if (a.kuangquTableId == 0 || a.tili <= 0 || !AddRes(108, -a.costSerch))
            {
                Send(2266, 0, a.costSerch);
                return;
            }
            Send(2266, 1, a.costSerch);
            SendHero(108);
            PushKuangqu();
        }

        private void Zhanling(long kuangquId, int mineId)
        {
            Kuang k;
            if (kuangquId != a.kuangquId || !a.kuangs.TryGetValue(mineId, out k))
            {
                Send(2274, 3, a.costSerch);
                return;
            }
            if (a.tili <= 0)
            {
                Send(2274, 1, a.costSerch);
                return;
            }
            if (k.ownerId != 0 && k.country == a.hero.country)
            {
                Send(2274, 5, a.costSerch);
                return;
            }
            int status = k.ownerId == 0 ? 2 : 4;
            a.tili--;
            k.ownerName = a.hero.name;
            k.country = a.hero.country;
            k.ownerId = a.hero.id;
            k.time = 0;
            Send(2274, status, a.costSerch);
            Send(2278, a.kuangquId, k.ownerName, k.country, mineId.ToString(), k.time, k.ownerId, 0);
            Send(2280, a.tili);
        }

        /// <summary>
        /// 护送面板：[7] 为护送列表，每项 [护送者ID, 名字, 类型, 剩余秒数]
        /// </summary>
        private void HusongPanel()
        {
            List<object> list = new List<object>();
            if (a.husong != null)
            {
                list.Add(L(a.hero.id, a.hero.name, a.husong.type, (int)(a.husong.endTime - DateTime.Now).TotalSeconds));
            }
            Send(1050, 0, 0, 0, 0, 0, 0, 0, list);
            Send(1068, a.husongLeft);
        }

        private void StartHusong(int type)
        {
            if (a.husong != null || a.husongLeft <= 0)
            {
                Send(1068, a.husongLeft);
                return;
            }
            a.husongLeft--;
            a.husong = new Escort { type = type, endTime = DateTime.Now.AddSeconds(a.husongSeconds) };
            Send(1052);
            HusongPanel();
        }

        private void MojinEnterMap()
        {
            if (a.mojinEntered || a.mojinCity == 0)
            {
                Send(2570, a.mojinCity, 1, a.mojinLeftTime);
                return;
            }
            a.mojinEntered = true;
            Send(2572, a.mojinAwardKey, a.mojinCurId, a.mojinPace, a.mojinLeftTime, a.mojinBestAward,
                L(a.mojinPoints.Select(p => (object)L(p[0], p[1])).ToArray()));
        }
        #endregion
    }
}
