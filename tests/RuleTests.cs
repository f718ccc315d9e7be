/*
 * Checks single automation rules against a loopback listener that accepts one client, reads its
 * frames with MessageCodec and records each message's type and decoded data list. The constructor
 * starts the listener and its reader thread before RequestManager.Login, so the login connection
 * has a peer to accept it. It then creates the DataCenter that each test fills directly. Tests
 * call managers and handlers and read back what arrived through Sent, and Dispose logs out and
 * stops the listener.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using End.EVTANIACore;
using End.EVTANIACore.HeroMgr;
using End.EVTANIACore.Model;
using End.EVTANIACore.NetService;
using End.EVTANIACore.WorldMgr;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 挂机依赖的规则：一个只收不回的本机服务记下客户端发了什么
    /// </summary>
    public class RuleTests : System.IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port, which the constructor reads back from LocalEndpoint
        /// after Start.
        /// </summary>
        private TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// sent and payloads are parallel lists: index i of each describes the same received
        /// message, and both are touched only under lock(sent).
        /// </summary>
        private List<int> sent = new List<int>();
        private List<List<object>> payloads = new List<List<object>>();
        private LoginData ld;
        private DataCenter dc;

        public RuleTests()
        {
            listener.Start();
            // The thread accepts only one connection and loops until ReadFrame returns null. Being
            // a background thread, it does not hold the test process open if it is still blocked.
            new Thread(() =>
            {
                NetworkStream s = listener.AcceptTcpClient().GetStream();
                byte[] body;
                while ((body = MessageCodec.ReadFrame(s)) != null)
                {
                    int type;
                    List<object> data = MessageCodec.Decode(body, out type);
                    // Adding to both lists inside one lock keeps their indexes aligned for the
                    // index-based filter in Sent.
                    lock (sent) { sent.Add(type); payloads.Add(data); }
                }
            }) { IsBackground = true }.Start();
            ld = new LoginData("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "rule", "x");
            RequestManager.Login(ld);
            dc = DataCenter.CreateCenter(ld);
        }

        public void Dispose()
        {
            Game.Logout(ld);
            listener.Stop();
        }

        /// <summary>
        /// 发过的这类消息，每条一个数据列表
        /// </summary>
        private List<List<object>> Sent(int type)
        {
            // Gives the reader thread 200 ms to receive what was just sent. A message arriving
            // later is missed, so every count-based assertion relies on this delay.
            Thread.Sleep(200);
            // Keeps the payloads whose index matches the type. For example, sent [5, 7, 5]
            // filtered for 5 returns payloads 0 and 2 in arrival order. Nothing is ever cleared,
            // so results cover the whole test so far.
            lock (sent) return payloads.Where((p, i) => sent[i] == type).ToList();
        }

        /// <summary>
        /// The defaults describe the one general the first test treats as usable, and each named
        /// argument changes exactly one of its conditions.
        /// </summary>
        private static JiangLingInfo Jl(long id, int status = 0, int inCity = 4, bool running = false, bool busy = false)
        {
            return new JiangLingInfo { idServer = id, status = status, statusInCity = inCity, isRunning = running, isBusy = busy };
        }

        [Fact]
        public void OnlyIdleGeneralsAreUsableAndBattleCitiesComeLeastRecentlyChosenFirst()
        {
            // Generals 1 to 4 each break one default, so the result holding only 5 shows that
            // status, statusInCity, isRunning and isBusy each exclude a general on their own.
            dc.CurrentJLInfoList = new List<JiangLingInfo> { Jl(1, status: 1), Jl(2, inCity: 2), Jl(3, running: true), Jl(4, busy: true), Jl(5) };
            dc.InitMapGeneral();
            Assert.Equal(new long[] { 5 }, new JiangLingMgr(ld).GetCanUseJiangling().Select(m => m.jiangling.idServer));

            int id = 0;
            // Each pair is {status, country}. City ids run 1 to 4, and LastChoose is id minutes
            // ago, so city 4 was chosen longest ago and city 1 most recently.
            foreach (int[] c in new[] { new[] { 2, 21 }, new[] { 1, 21 }, new[] { 2, 22 }, new[] { 1, 6 } })
            {
                City city = new City();
                city.cityVo.id = ++id;
                city.cityVo.status = c[0];
                city.cityVo.country = c[1];
                city.LastChoose = System.DateTime.Now.AddMinutes(-id);
                dc.AddCity(id, city);
            }
            // Cities 1 and 3 share status 2 despite different countries. They come back oldest
            // choice first: city 3 (3 minutes ago) before city 1 (1 minute ago).
            Assert.Equal(new[] { 3, 1 }, dc.GetMyCountryFightCityList().Select(c => c.cityVo.id));
            // Of the two status 1 cities, only city 4, with country 6, counts as a boss city.
            Assert.Equal(new[] { 4 }, dc.GetBossCity().Select(c => c.cityVo.id));
        }

        [Fact]
        public void CountryFightSendsTheGeneralsToTheCityItMarksChosen()
        {
            dc.GetCfg().AutoCountryFight = true;
            dc.CurrentJLInfoList = new List<JiangLingInfo> { Jl(5) };
            dc.InitMapGeneral();
            for (int id = 1; id <= 4; id++)
            {
                City city = new City();
                city.cityVo.id = id;
                city.cityVo.status = EnumCityStatus.BATTLE;
                dc.AddCity(id, city);
            }
            WorldMapMgr mgr = new WorldMapMgr { CurrentLoginData = ld };
            // After each call, the route message's city, at data index 1, must be the last city in
            // the least-recently-chosen order, so the chosen city must be marked newest. Five
            // calls over four cities also cover reuse of a city.
            for (int i = 0; i < 5; i++)
            {
                mgr.GoCountryFightCity();
                Assert.Equal(dc.GetMyCountryFightCityList().Last().cityVo.id, System.Convert.ToInt32(Sent(MessageType.CG_WORLDMAP_ROUTE).Last()[1]));
            }
        }

        [Fact]
        public void MessagesAboutAGeneralNotHereLeaveTheOthersUpdated()
        {
            dc.CurrentJLInfoList = new List<JiangLingInfo> { Jl(5) };
            dc.InitMapGeneral();
            // The entry for unknown general 9 comes first, so the assertion shows that an
            // unmatched id does not stop the update of general 5, whose third value 800 becomes
            // totalBingLiNow.
            new JiangLingInfoHandler { CurrentLoginData = ld }.ProcessData(ld, MessageType.GC_JIANG_LING_MU_BING,
                new List<object> { new ArrayList { new ArrayList { 9L, 500, 300, 60 }, new ArrayList { 5L, 1000, 800, 60 } } });
            Assert.Equal(800, dc.GetJiangLingByID(5).totalBingLiNow);
            // Has no assertion; it passes as long as a move sync for the absent general 9 does not
            // throw.
            new WorldMapHandler { CurrentLoginData = ld }.ProcessData(ld, MessageType.GC_WORLDMAP_MOVE_TONGBU, new List<object> { 9L, 0 });
        }

        [Fact]
        public void CivilEventInitClearsOldBanditMarkers()
        {
            City city = new City();
            city.Init(103);
            dc.AddCity(103, city);
            MinShengHandler h = new MinShengHandler { CurrentLoginData = ld };
            // The entry's fourth value is city 103, so the civil event attaches to the city added
            // above.
            h.ProcessData(ld, MessageType.GC_MINSHENG_INITDATA, new List<object> { new ArrayList { new ArrayList { 1L, 501, 600, 103, 1 } } });
            Assert.NotNull(city.cityVo.voMinsheng);
            // An empty init list must remove the earlier marker rather than leave it in place.
            h.ProcessData(ld, MessageType.GC_MINSHENG_INITDATA, new List<object> { new ArrayList() });
            Assert.Null(city.cityVo.voMinsheng);
        }

        [Fact]
        public void SignInWaitsForItsCountdownAndStopsAtFive()
        {
            CommonMgr mgr = new CommonMgr(ld);
            // A 300 countdown started just now has not elapsed, so not even the open message goes
            // out.
            dc.QianDaoRefreshTime = System.DateTime.Now;
            dc.QianDaoTimes = 300;
            mgr.Qiandao();
            Assert.Empty(Sent(MessageType.CG_QIANDAO_OPEN));

            // With the countdown at zero but five sign-ins already done today, the panel is opened
            // but no sign-in is sent.
            dc.QianDaoTimes = 0;
            dc.TodayQDCount = 5;
            mgr.Qiandao();
            Assert.Single(Sent(MessageType.CG_QIANDAO_OPEN));
            Assert.Empty(Sent(MessageType.CG_QIANDAO_QIANDAO));

            dc.TodayQDCount = 4;
            mgr.Qiandao();
            // Sent accumulates across the test, so Single here means exactly one sign-in in the
            // whole test, sent at count 4.
            Assert.Single(Sent(MessageType.CG_QIANDAO_QIANDAO));
        }

        [Fact]
        public void ActivityTiersFollowPointsAndWhatIsClaimed()
        {
            dc.richangJF = 65;
            dc.RichangAwardData = new ArrayList { 1, 2 };
            new CommonMgr(ld).RichangLingqu();
            // With 65 points and tiers 1 and 2 claimed, only tier 3 is requested.
            Assert.Equal(new object[] { 3 }, Sent(MessageType.CG_RICHANG_GET_AWARD).SelectMany(p => p));

            dc.richangJF = 100;
            dc.RichangAwardData = new ArrayList { 1, 2, 3 };
            new CommonMgr(ld).RichangLingqu();
            // The same SelectMany now spans both calls. At 100 points with tiers 1 to 3 claimed,
            // tiers 4 and 5 follow.
            Assert.Equal(new object[] { 3, 4, 5 }, Sent(MessageType.CG_RICHANG_GET_AWARD).SelectMany(p => p));

            // 不到 20 分也领下一档
            dc.richangJF = 5;
            // Null award data counts as nothing claimed, which is why tier 1 is requested.
            dc.RichangAwardData = null;
            new CommonMgr(ld).RichangLingqu();
            Assert.Equal(new object[] { 3, 4, 5, 1 }, Sent(MessageType.CG_RICHANG_GET_AWARD).SelectMany(p => p));
        }
    }
}
