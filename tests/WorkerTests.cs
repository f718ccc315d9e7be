/*
 * Runs the automation end to end. Each test starts its own GameServer from world.txt, logs the
 * test account in, saves settings the way the panel does, then waits with Game.Until for workers
 * or managers to act. Assertions compare the server's Account with the client's DataCenter. Log
 * text raised through EventCenter.ESHOWLOG is collected, so steps that only show up in the log can
 * be checked. Dispose unhooks the handler, logs out, stops the server and deletes the account's
 * settings file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using End.EVTANIACore.HeroMgr;
using End.EVTANIACore.Model;
using End.EVTANIACore.NetService;
using End.EVTANIACore.WorldMgr;
using GameServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 挂机：每个测试一个新的游戏服务器替代服务，zhangsan 登录，按面板那样改设置，等工作线程或管理器跑完，
    /// 再看服务器的状态和 DataCenter
    /// </summary>
    public class WorkerTests : IDisposable
    {
        private GameServer.GameServer server;
        private Account acc;
        private LoginData ld;
        private DataCenter dc;
        private List<string> logs = new List<string>();
        /// <summary>
        /// Deleted before and after each test, so every test starts from default settings.
        /// </summary>
        private string cfgFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zhangsan.cfg");

        public WorkerTests()
        {
            Assert.NotNull(Game.Server);
            File.Delete(cfgFile);
            server = new GameServer.GameServer(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "world.txt"));
            server.Start();
            acc = server.GetAccount("zhangsan");
            // The event is static, so Dispose must remove this handler; otherwise earlier test
            // instances would keep collecting log lines.
            QuaveRen.EventCenter.ESHOWLOG += OnLog;
        }

        private void OnLog(object sender, EventArgs e)
        {
            // Adds and the reads in Logged take the same lock on logs.
            lock (logs) logs.Add(Convert.ToString(sender));
        }

        private bool Logged(string part)
        {
            lock (logs) return logs.Any(l => l.Contains(part));
        }

        /// <summary>
        /// 登录后在挂机开始前改设置并保存，和面板的做法一样
        /// </summary>
        private void Login(Action<UserCfg> set)
        {
            ld = Game.Login("zhangsan", "123456", server);
            // The DataCenter must exist before its settings can be changed and saved.
            Game.Until(() => DataCenter.GetCenter(ld) != null, "登录");
            dc = DataCenter.GetCenter(ld);
            set(dc.GetCfg());
            dc.SaveCfg();
            // Waits until the server has seen a heartbeat and the bag has been pushed, so tests
            // start from a loaded client.
            Game.Until(() => acc.heartbeats > 0 && dc.CurrentBag.Count > 0, "推送");
        }

        /// <summary>
        /// Returns the same typed manager after attaching the login data, so a call can follow
        /// directly.
        /// </summary>
        private T Mgr<T>(T mgr) where T : End.EVTANIACore.BaseMgr
        {
            mgr.CurrentLoginData = ld;
            return mgr;
        }

        public void Dispose()
        {
            QuaveRen.EventCenter.ESHOWLOG -= OnLog;
            if (ld != null) Game.Logout(ld);
            server.Stop();
            File.Delete(cfgFile);
        }

        [Fact]
        public void CommonWorkerClaimsQuestsChestsRedPacketsSignInAndActivity()
        {
            Login(c => { });
            // Taken before the worker spends them, so the later checks can show a decrease.
            int chests = acc.gongxunLeft, packets = acc.hongbao;
            Game.Until(() => acc.richangClaimed.Contains(3), "日常奖励");
            Assert.Equal(new[] { 2001, 2004 }, acc.claimedQuestAwards.OrderBy(i => i));
            Assert.True(acc.gongxunLeft < chests);
            Assert.True(acc.hongbao < packets);
            Assert.Equal(1, acc.todayQianDao);
            // The server records the sign-in before the client counter updates, so the client side
            // gets its own wait.
            Game.Until(() => dc.TodayQDCount == 1, "签到次数");
            Assert.Equal(new[] { 1, 2, 3 }, acc.richangClaimed.OrderBy(i => i));
            // 没开的设置什么也不发
            Assert.Equal(1102, acc.buildings["1"]);
            Assert.Null(acc.husong);
            Assert.DoesNotContain(acc.kuangs.Values, k => k.ownerId == acc.hero.id);
            Assert.Empty(acc.finishedShijian);
            Assert.Equal(new[] { 101, 102, 101 }, acc.generals.Select(g => g.cityId));
        }

        [Fact]
        public void AutoUpdateBuildingLevelsUpTheLowestIdleBuilding()
        {
            Login(c => c.AutoUpdateBuilding = true);
            Game.Until(() => acc.BuildingLevel("3") == 1, "升级");
            Game.Until(() => dc.CurrentBuilding["3"].BuildList != null, "升级中");
            // Building 3 reached level 1 while building 1 is at 2, which matches the upgrade going
            // to the lowest building.
            Assert.Equal(2, acc.BuildingLevel("1"));
            Mgr(new BuildMgr()).BuildFast(dc.CurrentBuilding["3"].buildInfo.id);
            // After BuildFast the build queue is cleared and the level stays at 1.
            Game.Until(() => dc.CurrentBuilding["3"].BuildList == null && dc.CurrentBuilding["3"].buildInfo.level == 1, "加速完成");
        }

        [Fact]
        public void RecruitingFillsAGeneralsTroops()
        {
            Login(c => { c.AutoMubing = true; c.KeepMubingCount = 0; c.FightPercent = 0.9; });
            int orders = acc.zhengzhaoling;
            Mgr(new WorldMapMgr()).Mubing(dc.GetJiangLingByID(800002));
            // Recruiting fills general 800002 to 1200 on both the client and the server and uses
            // one order.
            Game.Until(() => dc.GetJiangLingByID(800002).totalBingLiNow == 1200, "募兵");
            Assert.Equal(1200, acc.generals.First(g => g.idServer == 800002).now);
            Assert.Equal(orders - 1, acc.zhengzhaoling);
        }

        [Fact]
        public void GeneralWalksItsRouteAndAdvancesOrDuelsWhenWaiting()
        {
            Login(c => { c.AutoTujing = true; c.AutoDantiao = true; });
            Mgr(new WorldMapMgr()).MoveToCity(800001, 105);
            Game.Until(() => acc.generals.First(g => g.idServer == 800001).cityId == 105 && dc.GetJiangLingByID(800001).cityId == 105, "到达");
            // Arrival must also clear isRunning on the client.
            Assert.False(dc.GetJiangLingByID(800001).isRunning);

            // 104 在交战：到了就等待，自动突进到旁边不是本国的 105
            Mgr(new WorldMapMgr()).MoveToCity(800003, 104);
            Game.Until(() => Logged("突进成功"), "突进");
            Game.Until(() => dc.GetJiangLingByID(800003).cityId == 105, "突进后的城市");
            // With advancing turned off, the next general waits at the embattled city 104 and
            // duels instead.
            dc.GetCfg().AutoTujing = false;
            Mgr(new WorldMapMgr()).MoveToCity(800002, 104);
            Game.Until(() => Logged("单挑成功"), "单挑");
        }

        [Fact]
        public void CountryWarAwardIsClaimedAndGeneralsGoToTheBattleCity()
        {
            Login(c => c.AutoCountryFight = true);
            Game.Until(() => acc.claimedFightAwards.Contains(1), "国战奖励");
            // Every general that was idle in a city ends up at battle city 104.
            Game.Until(() => acc.generals.All(g => g.cityId == 104 || g.statusInCity != 4), "派往国战城市");
            Assert.True(acc.generals.Count(g => g.cityId == 104) >= 1);
        }

        [Fact]
        public void BossCityGetsTheUsableGenerals()
        {
            Login(c => c.AutoBoss = true);
            Game.Until(() => acc.generals.Count(g => g.cityId == 106) >= 2, "派往BOSS城市");
            // Several generals go to 106, while the client knows exactly one boss city.
            Assert.Single(dc.GetBossCity());
        }

        [Fact]
        public void MineIsOccupied()
        {
            Login(c => c.AutoKuangzhang = true);
            Game.Until(() => dc.MyKuangQu != null, "占领矿");
            // The client's mine record and the server's owner both point to this hero.
            Assert.Contains(acc.kuangs.Values, k => k.ownerId == acc.hero.id);
        }

        [Fact]
        public void EscortStarts()
        {
            Login(c => c.AutoLiangcao = true);
            // The escort must exist on the server and in the client's escort state.
            Game.Until(() => acc.husong != null && dc.CurrentHUSONG.MyHusong != null, "护送");
        }

        [Fact]
        public void CivilEventIsFinishedAndBanditFightOpened()
        {
            Login(c => c.AutoMingsheng = true);
            Game.Until(() => acc.finishedShijian.Count >= 1, "民生完成");
            Game.Until(() => acc.fightWins >= 1, "剿匪");
            // Once the bandit fight is won, the client no longer counts as fighting.
            Assert.False(dc.FightM.isFighting);
        }

        [Fact]
        public void TreasureMapIsEnteredAndItsPointsLogged()
        {
            Login(c => { });
            // The client must hold one event per treasure point the server has, not just have
            // entered the map.
            Game.Until(() => acc.mojinEntered && dc.CurrentMojin.shijianDic.Count == acc.mojinPoints.Count, "摸金");
            Game.Until(() => Logged("宝藏位置：3,4"), "宝藏位置");
        }
    }
}
