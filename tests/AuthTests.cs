using End.EVTANIA;
using QuaveRen.Auth;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// 验证服务器替代服务，整个测试程序集共用一个
    /// </summary>
    public static class Licence
    {
        public static readonly LicenceServer.LicenceServer Server = new LicenceServer.LicenceServer(18999);
    }

    public class AuthTests
    {
        public AuthTests()
        {
            Assert.NotNull(Licence.Server);
        }

        [Fact]
        public void AccountAuthLoginIsRefusedAndCheckerFollows()
        {
            Assert.False(AccountAuth.Login("tester", "secret"));
            Assert.Equal(3, AccountAuth.CHECK_STATUS);
            Assert.Equal("密码错误", AccountAuth.GetStatusMsg());
            Assert.StartsWith("tester_secret_", Licence.Server.LastData);
            Assert.False(AccountAuth.CurrentAccount.isOnline);
            Assert.Equal("", AccountAuth.CurrentAccount.sessionID);

            AccountChecker checker = new AccountChecker();
            Assert.False(checker.DoCheck());
            checker.LogOutAll();
        }

        [Fact]
        public void SysLoginAndAuthCenterAreRefused()
        {
            AuthCenter.CHECK_STATUS = 0;
            Assert.Null(new SysLogin().DoLogin("tester", "secret"));
            Assert.Equal(3, AuthCenter.CHECK_STATUS);
            Assert.StartsWith("tester_secret_", Licence.Server.LastData);

            AuthCenter.CHECK_STATUS = 0;
            AuthCenter.CURRENT_USER.Uname = "tester";
            Assert.False(new AuthCenter().CheckUser());
            Assert.Equal(3, AuthCenter.CHECK_STATUS);
            Assert.Null(new SysLogin().DoLogin("tester", ""));
        }

        [Fact]
        public void MainWindowLoginShowsRefusalAndKeepsGameClosed()
        {
            using (FrmMain frm = new FrmMain())
            {
                Assert.Contains(frm.lv_log, frm.Controls.Cast<System.Windows.Forms.Control>());
                frm.txt_user.Text = "tester";
                frm.txt_pwd.Text = "secret";
                frm.btn_login_Click(null, null);
                Assert.Equal("密码错误", frm.lbl_status.Text);
                Assert.False(frm.gb_game.Enabled);
                Assert.False(frm.timer_check.Enabled);

                frm.txt_pwd.Text = "";
                frm.btn_login_Click(null, null);
                Assert.Equal("密码错误", frm.lbl_status.Text);
                Assert.EndsWith("密码错误", frm.lv_log.Items[frm.lv_log.Items.Count - 1].SubItems[3].Text);
            }
        }
    }
}
