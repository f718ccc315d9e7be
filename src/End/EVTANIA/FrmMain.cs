/*
 * 主窗口：辅助账号登录（验证服务器）、日志列表；验证通过后才开放游戏登录，
 * 定时复查验证，关闭时登出。
 */
namespace End.EVTANIA
{
    using QuaveRen;
    using QuaveRen.Auth;
    using System;
    using System.Windows.Forms;

    public class FrmMain : Form
    {
        private FormUtil util = new FormUtil();
        private AccountChecker checker = new AccountChecker();
        private int logIndex;
        public TextBox txt_user;
        public TextBox txt_pwd;
        public Button btn_login;
        public Label lbl_status;
        public GroupBox gb_game;
        public ListView lv_log;
        public Timer timer_check;

        public FrmMain()
        {
            this.InitializeComponent();
            EventCenter.ESHOWLOG += new EventHandler(this.EventCenter_ESHOWLOG);
        }

        private void EventCenter_ESHOWLOG(object sender, EventArgs e)
        {
            this.logIndex++;
            this.util.AppendLv(this.lv_log, new string[] { this.logIndex.ToString(), "", DateTime.Now.ToString("HH:mm:ss"), Convert.ToString(sender) });
        }

        /// <summary>
        /// 验证登录，成功后开放游戏登录并开始定时复查
        /// </summary>
        public void btn_login_Click(object sender, EventArgs e)
        {
            bool ok = AccountAuth.Login(this.txt_user.Text.Trim(), this.txt_pwd.Text);
            this.lbl_status.Text = AccountAuth.GetStatusMsg();
            EventCenter.ONSHOWLOG("辅助登录：" + this.lbl_status.Text);
            this.gb_game.Enabled = ok;
            this.timer_check.Enabled = ok;
        }

        private void timer_check_Tick(object sender, EventArgs e)
        {
            if (!this.checker.DoCheck())
            {
                this.timer_check.Enabled = false;
                this.gb_game.Enabled = false;
                this.lbl_status.Text = AccountAuth.GetStatusMsg();
                EventCenter.ONSHOWLOG("辅助验证失败：" + this.lbl_status.Text);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            this.timer_check.Enabled = false;
            this.checker.LogOutAll();
            EventCenter.ESHOWLOG -= new EventHandler(this.EventCenter_ESHOWLOG);
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.txt_user = new TextBox();
            this.txt_pwd = new TextBox();
            this.btn_login = new Button();
            this.lbl_status = new Label();
            this.gb_game = new GroupBox();
            this.lv_log = new ListView();
            this.timer_check = new Timer();
            GroupBox gb_auth = new GroupBox();
            Label lbl_user = new Label();
            Label lbl_pwd = new Label();
            gb_auth.SuspendLayout();
            this.SuspendLayout();
            lbl_user.Text = "账号";
            lbl_user.SetBounds(10, 22, 40, 20);
            this.txt_user.SetBounds(50, 20, 120, 20);
            lbl_pwd.Text = "密码";
            lbl_pwd.SetBounds(180, 22, 40, 20);
            this.txt_pwd.SetBounds(220, 20, 120, 20);
            this.txt_pwd.PasswordChar = '*';
            this.btn_login.Text = "登录";
            this.btn_login.SetBounds(350, 18, 75, 23);
            this.btn_login.Click += new EventHandler(this.btn_login_Click);
            this.lbl_status.SetBounds(435, 22, 300, 20);
            gb_auth.Text = "辅助登录";
            gb_auth.SetBounds(10, 5, 1000, 50);
            gb_auth.Controls.AddRange(new Control[] { lbl_user, this.txt_user, lbl_pwd, this.txt_pwd, this.btn_login, this.lbl_status });
            this.gb_game.Text = "游戏";
            this.gb_game.SetBounds(10, 60, 1000, 470);
            this.gb_game.Enabled = false;
            this.lv_log.View = View.Details;
            this.lv_log.FullRowSelect = true;
            this.lv_log.Columns.Add("id", 0);
            this.lv_log.Columns.Add("序号", 50);
            this.lv_log.Columns.Add("时间", 70);
            this.lv_log.Columns.Add("日志", 860);
            this.lv_log.SetBounds(10, 535, 1000, 150);
            this.timer_check.Interval = 600000;
            this.timer_check.Tick += new EventHandler(this.timer_check_Tick);
            this.ClientSize = new System.Drawing.Size(1020, 695);
            this.Controls.AddRange(new Control[] { gb_auth, this.gb_game, this.lv_log });
            this.Text = "EVTANIA";
            gb_auth.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
