/*
 * 主窗口：辅助账号登录（验证服务器）、日志列表；验证通过后才开放游戏登录，
 * 定时复查验证，关闭时登出。
 */
namespace End.EVTANIA
{
    using End.EVTANIA.Frms;
    using End.EVTANIACore.NetService;
    using QuaveRen;
    using QuaveRen.Auth;
    using System;
    using System.Windows.Forms;

    public class FrmMain : Form
    {
        private FormUtil util = new FormUtil();
        private AccountChecker checker = new AccountChecker();
        /// <summary>
        /// Running counter for log rows; it starts at 1 for the first event and rises by one per
        /// event.
        /// </summary>
        private int logIndex;
        public TextBox txt_user;
        public TextBox txt_pwd;
        public Button btn_login;
        public Label lbl_status;
        public GroupBox gb_game;
        public ListView lv_log;
        public Timer timer_check;
        public TextBox txt_host;
        public TextBox txt_port;
        public TextBox txt_guser;
        public TextBox txt_gpwd;
        public Button btn_game_login;
        public Uctl_building uctl_building;
        public Uctl_Jiangling uctl_jiangling;
        public Uctl_world uctl_world;

        public FrmMain()
        {
            this.InitializeComponent();
            // Subscribed here and removed in OnFormClosing, so the static event does not keep a
            // closed form alive.
            EventCenter.ESHOWLOG += new EventHandler(this.EventCenter_ESHOWLOG);
        }

        private void EventCenter_ESHOWLOG(object sender, EventArgs e)
        {
            this.logIndex++;
            // The log text comes from the event's sender, not its EventArgs, and Convert.ToString
            // turns a null sender into an empty string. The time uses the 24-hour HH:mm:ss format.
            this.util.AppendLv(this.lv_log, new string[] { this.logIndex.ToString(), "", DateTime.Now.ToString("HH:mm:ss"), Convert.ToString(sender) });
        }

        /// <summary>
        /// 验证登录，成功后开放游戏登录并开始定时复查
        /// </summary>
        public void btn_login_Click(object sender, EventArgs e)
        {
            // The user name is trimmed but the password is sent exactly as typed. The status label
            // is read back from AccountAuth whether the login succeeded or not.
            bool ok = AccountAuth.Login(this.txt_user.Text.Trim(), this.txt_pwd.Text);
            this.lbl_status.Text = AccountAuth.GetStatusMsg();
            EventCenter.ONSHOWLOG("辅助登录：" + this.lbl_status.Text);
            // The game controls and the periodic recheck follow the result together, so a failed
            // login disables both again.
            this.gb_game.Enabled = ok;
            this.timer_check.Enabled = ok;
        }

        /// <summary>
        /// 游戏登录(验证通过后才可用)
        /// </summary>
        public void btn_game_login_Click(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToInt32 throws on a non-numeric port. That exception, like any exception
                // thrown by Login, is caught below and written to the log.
                RequestManager.Login(new LoginData(this.txt_host.Text.Trim(), Convert.ToInt32(this.txt_port.Text), this.txt_guser.Text.Trim(), this.txt_gpwd.Text));
            }
            catch (Exception ee)
            {
                EventCenter.ONSHOWLOG("游戏登录失败：" + ee.Message);
            }
        }

        private void timer_check_Tick(object sender, EventArgs e)
        {
            // Runs every ten minutes (Interval 600000 ms) once a successful login enables it. A
            // failed check locks the game group and stops further checks until the user logs in
            // again.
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
            // Stopped before logout so no further rechecks fire while sessions are being closed.
            this.timer_check.Enabled = false;
            this.checker.LogOutAll();
            RequestManager.CloseAll();
            EventCenter.ESHOWLOG -= new EventHandler(this.EventCenter_ESHOWLOG);
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Builds the layout in code: the auth row at the top, the game group in the middle
        /// (disabled until login, holding the three tab pages) and the log list at the bottom.
        /// </summary>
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
            this.txt_host = new TextBox();
            this.txt_port = new TextBox();
            this.txt_guser = new TextBox();
            this.txt_gpwd = new TextBox();
            this.btn_game_login = new Button();
            this.uctl_building = new Uctl_building();
            this.uctl_jiangling = new Uctl_Jiangling();
            this.uctl_world = new Uctl_world();
            TabControl tab_game = new TabControl();
            this.txt_host.Text = "127.0.0.1";
            this.txt_host.SetBounds(10, 20, 110, 20);
            this.txt_port.Text = "9001";
            this.txt_port.SetBounds(125, 20, 50, 20);
            this.txt_guser.SetBounds(180, 20, 110, 20);
            this.txt_gpwd.SetBounds(295, 20, 110, 20);
            this.txt_gpwd.PasswordChar = '*';
            this.btn_game_login.Text = "游戏登录";
            this.btn_game_login.SetBounds(410, 18, 75, 23);
            this.btn_game_login.Click += new EventHandler(this.btn_game_login_Click);
            tab_game.SetBounds(10, 50, 640, 370);
            tab_game.TabPages.Add("建筑");
            tab_game.TabPages.Add("将领");
            tab_game.TabPages.Add("城市");
            tab_game.TabPages[0].Controls.Add(this.uctl_building);
            tab_game.TabPages[1].Controls.Add(this.uctl_jiangling);
            tab_game.TabPages[2].Controls.Add(this.uctl_world);
            this.gb_game.Controls.AddRange(new Control[] { this.txt_host, this.txt_port, this.txt_guser, this.txt_gpwd, this.btn_game_login, tab_game });
            this.gb_game.Text = "游戏";
            this.gb_game.SetBounds(10, 60, 1000, 430);
            this.gb_game.Enabled = false;
            this.lv_log.View = View.Details;
            this.lv_log.FullRowSelect = true;
            this.lv_log.Columns.Add("id", 0);
            this.lv_log.Columns.Add("序号", 50);
            this.lv_log.Columns.Add("时间", 70);
            this.lv_log.Columns.Add("日志", 860);
            this.lv_log.SetBounds(10, 495, 1000, 190);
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
