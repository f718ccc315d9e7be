/*
 * Game is a fixture shared by the whole test assembly, created the first time any of its members
 * is used. It starts a form that hosts the building, Jiangling and world panels on its own STA
 * thread, then a game server on port 18300 that reads world.txt. The tests log in and out through
 * RequestManager and DataCenter, use Until to poll for asynchronous results, and read or change
 * panel controls only through Ui, which runs code on the form's thread. GameTests covers a
 * successful login filling data and panels, a wrong password, and panel settings saved per
 * account.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using End.EVTANIA.Frms;
using End.EVTANIACore.NetService;
using GameServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 游戏服务器替代服务和挂着三个面板的窗体(在自己的界面线程上)，整个测试程序集共用
    /// </summary>
    public static class Game
    {
        /// <summary>
        /// The initializer runs Start inside the type's static initialization, so Building,
        /// Jiangling, World and form are all assigned before Server holds a value.
        /// </summary>
        public static readonly GameServer.GameServer Server = Start();
        public static Uctl_building Building;
        public static Uctl_Jiangling Jiangling;
        public static Uctl_world World;
        private static Form form;

        /// <summary>
        /// Order matters here: the thread pool is sized first, the form is shown and published, and
        /// only then does the server start.
        /// </summary>
        private static GameServer.GameServer Start()
        {
            // 处理器和管理器在线程池上等回复、走路，前面测试留下的还在等，线程池要够用
            ThreadPool.SetMinThreads(64, 64);
            // 界面线程不碰本类的静态字段，免得等本类的静态构造
            ManualResetEvent shown = new ManualResetEvent(false);
            Form f = null;
            Control[] panels = null;
            Thread ui = new Thread(() =>
            {
                f = new Form();
                panels = new Control[] { new Uctl_building(), new Uctl_Jiangling(), new Uctl_world() };
                f.Controls.AddRange(panels);
                f.Shown += (s, e) => shown.Set();
                Application.Run(f);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Gives the UI thread up to 20 seconds to show the form before the fixture fails.
            Assert.True(shown.WaitOne(20000));
            form = f;
            Building = (Uctl_building)panels[0];
            Jiangling = (Uctl_Jiangling)panels[1];
            World = (Uctl_world)panels[2];
            GameServer.GameServer server = new GameServer.GameServer(18300, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "world.txt"));
            server.Start();
            return server;
        }

        /// <summary>
        /// 像窗口那样登录游戏账号
        /// </summary>
        public static LoginData Login(string user, string pwd, GameServer.GameServer server = null)
        {
            // Without an explicit server the shared one is used; the optional argument lets a test
            // point the login at a different server instance.
            LoginData ld = new LoginData("127.0.0.1", (server ?? Server).Port, user, pwd);
            RequestManager.Login(ld);
            return ld;
        }

        /// <summary>
        /// Polls up to 200 times at 100 ms, about 20 seconds, then checks once more, so a condition
        /// that turns true on the last wait still passes; otherwise the assertion fails with the
        /// message in what.
        /// </summary>
        public static void Until(Func<bool> ok, string what)
        {
            for (int i = 0; i < 200 && !ok(); i++) Thread.Sleep(100);
            Assert.True(ok(), what);
        }

        /// <summary>
        /// Invoke runs f on the form's thread and returns its result as object, which is cast back
        /// to T; form must already be assigned by Start.
        /// </summary>
        public static T Ui<T>(Func<T> f)
        {
            return (T)form.Invoke(f);
        }

        /// <summary>
        /// 面板列表各行的第一列(ID)
        /// </summary>
        public static string[] Rows(UserControl panel)
        {
            // Every panel is searched for a list view named lv_building, including child controls;
            // the first match's item texts are returned, and a panel without one throws.
            return Ui(() => ((ListView)panel.Controls.Find("lv_building", true)[0]).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        }

        /// <summary>
        /// Closes the connection and then drops the account's DataCenter, so a later login to the
        /// same account starts from nothing.
        /// </summary>
        public static void Logout(LoginData ld)
        {
            RequestManager.GetRequest(ld).Close();
            DataCenter.RemoveCenter(ld);
        }
    }

    public class GameTests
    {
        [Fact]
        public void GameLoginFillsDataCenterPanelsAndSendsHeartbeats()
        {
            LoginData ld = Game.Login("zhangsan", "123456");
            try
            {
                // DataCenter fills in asynchronously after login, so the test waits until it
                // exists and the bag holds its two items before reading anything.
                Game.Until(() => DataCenter.GetCenter(ld) != null && DataCenter.GetCenter(ld).CurrentBag.Count == 2, "背包");
                DataCenter dc = DataCenter.GetCenter(ld);
                Assert.Equal("张三", dc.CurrentHero.name);
                Assert.Equal(21, dc.CurrentHero.country);
                Assert.Equal(new long[] { 800001, 800002, 800003 }, dc.CurrentJLInfoList.Select(j => j.idServer));
                Assert.Equal(102, dc.GetJiangLingByID(800002).cityId);
                Assert.Equal(3, dc.mapGeneralList.Count);
                Assert.Equal(6, dc.cityList.Count);
                Assert.False(dc.cityList.ContainsKey(199));
                Assert.Equal(2, dc.GetCityByID(104).cityVo.status);
                Assert.Equal(1102, dc.CurrentBuilding["1"].buildInfo.id);
                Assert.Equal(3, dc.CurrentQuestList.Count);
                Assert.Equal(Game.Server.GetAccount("zhangsan").zhengzhaoling, dc.MyCountryInfo.zhengzhaoling_counts);
                Assert.Equal(101, dc.GetMinshengByCityID(102).id);
                Assert.NotNull(dc.GetMinshengJiaofeiByCityID(103));

                // Building rows must match in this exact order; Jiangling rows only need to
                // include the three IDs; the world list must have six rows, the same count as
                // cityList.
                Game.Until(() => Game.Rows(Game.Building).SequenceEqual(new[] { "1102", "1201", "1300" })
                    && new[] { "800001", "800002", "800003" }.All(Game.Rows(Game.Jiangling).Contains)
                    && Game.Rows(Game.World).Length == 6, "面板");
                // At least one heartbeat must reach the server while the account stays logged in.
                Game.Until(() => Game.Server.GetAccount("zhangsan").heartbeats >= 1, "心跳");
            }
            finally
            {
                Game.Logout(ld);
            }
        }

        [Fact]
        public void WrongPasswordEndsAtLoginErrorWithNothingFilled()
        {
            LoginData ld = Game.Login("zhangsan", "wrong");
            GameRequest r = RequestManager.GetRequest(ld);
            // A rejected login ends with the connection closed, and only then are IsLogin and
            // LoginError checked.
            Game.Until(() => r.IsClosed, "连接关闭");
            Assert.False(r.IsLogin);
            Assert.False(string.IsNullOrEmpty(r.LoginError));
            // A failed login never creates a DataCenter for the account.
            Assert.Null(DataCenter.GetCenter(ld));
        }

        [Fact]
        public void PanelBoxesAreSavedAndComeBackOnNextLogin()
        {
            // The per-account settings files are deleted before and after the run, so settings
            // left by earlier runs cannot change what the panels show.
            string[] files = { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lisi.cfg"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zhangsan.cfg") };
            Array.ForEach(files, File.Delete);
            CheckBox upgrade = Game.Ui(() => (CheckBox)Game.Building.Controls.Find("cb_building_upgrade", true)[0]);
            CheckBox boss = Game.Ui(() => (CheckBox)Game.Jiangling.Controls.Find("cb_boss", true)[0]);
            NumericUpDown keep = Game.Ui(() => (NumericUpDown)Game.Jiangling.Controls.Find("nm_keepmubing", true)[0]);
            try
            {
                // 心跳在面板 Init 之后才发
                Account lisi = Game.Server.GetAccount("lisi");
                // The count is read before login so that a later increase can only come from this
                // session.
                int beats = lisi.heartbeats;
                LoginData ld = Game.Login("lisi", "654321");
                Game.Until(() => lisi.heartbeats > beats, "登录");
                Assert.False(Game.Ui(() => upgrade.Checked));
                Game.Ui(() => upgrade.Checked = true);
                Game.Ui(() => boss.Checked = true);
                Game.Ui(() => keep.Value = 33);
                Game.Logout(ld);

                // 另一个账号登录时面板换成它的设置，再登录 lisi 时换回来
                ld = Game.Login("zhangsan", "123456");
                // zhangsan has no saved file, so the boxes fall back to unchecked when that
                // account takes over the panels.
                Game.Until(() => Game.Ui(() => !upgrade.Checked && !boss.Checked), "换账号");
                Game.Logout(ld);
                ld = Game.Login("lisi", "654321");
                Game.Until(() => Game.Ui(() => upgrade.Checked && boss.Checked), "设置恢复");
                Assert.Equal(33m, Game.Ui(() => keep.Value));
                // The restored setting also reaches the account's configuration object, not just
                // the checkbox.
                Assert.True(DataCenter.GetCenter(ld).GetCfg().AutoUpdateBuilding);
                Game.Logout(ld);
            }
            finally
            {
                Array.ForEach(files, File.Delete);
            }
        }
    }
}
