/*
 * Keeps one process-wide licence session in static state and checks it against a remote server.
 * Login clears the session ID and calls CheckAccount, which DES-encrypts an underscore-joined
 * payload, posts it as the data form field, then decrypts and splits the reply to update
 * CurrentAccount, CHECK_STATUS and ERROR_COUNT. Most outcomes raise AuthEventCenter.CheckAccount
 * so listeners can read the status through GetStatusMsg; Logout posts the session ID to end it
 * remotely.
 */
using System;
using End.HttpHelper;
using End.DataCore.Log;
using End.DataCore.Encryption;
namespace QuaveRen.Auth
{
    /// <summary>
    /// 用来取得身份验证
    /// </summary>
    public class AccountAuth
    {
        //远程登录验证URL
        public static string RemoteServer = End.DataCore.Util.GetAppSettingValueByKey("LicenceServer", "http://203.0.113.10:9999");
        /// <summary>
        /// Built once at type initialization from RemoteServer, so assigning RemoteServer later
        /// does not change these URLs.
        /// </summary>
        public static string RemoteLoginUrl = RemoteServer + "/?actionName=account.getinfo";
        public static string RemoteCheckUrl = RemoteServer + "/?actionName=account.dologin";
        public static string RemoteLogoutUrl = RemoteServer + "/?actionName=account.dologout";
        public static AccountModel CurrentAccount = null;
        /// <summary>
        /// Starts at 9, which GetStatusMsg reports as needing a new login; ERROR_COUNT counts
        /// failures since the last fully parsed reply.
        /// </summary>
        public static int CHECK_STATUS = 9;
        public static int ERROR_COUNT = 0;
        public static String GetStatusMsg()
        {
            // Codes: 0 success, 1 machine mismatch, 2 expired, 3 wrong password, 9 log in again,
            // -1 remote error; any other code gives an empty string.
            switch (CHECK_STATUS)
            {
                case 0:
                    return "成功";
                case 1:
                    return "机器不匹配";
                case 2:
                    return "有效期过期";
                case 3:
                    return "密码错误";
                case 9:
                    return "请重新登录";
                case -1:
                    return "远程错误";
                default:
                    return "";
            }
        }
        public static bool Login(string uname, string pwd)
        {
            // Clearing the session ID means the request carries no previous session; the null key
            // selects the login URL.
            if(CurrentAccount != null)
            {
                CurrentAccount.sessionID = "";
            }
            return CheckAccount(uname, pwd, null);
        }
        /// <summary>
        /// 判断是否登录
        /// </summary>
        /// <returns></returns>
        public static Boolean CheckAccount(string accountKey)
        {
            // Reuses the stored credentials, so Login must have created CurrentAccount first.
            return CheckAccount(CurrentAccount.Username, CurrentAccount.Passwd, accountKey);
        }

        public static Boolean CheckAccount(string uname, string pwd, string accountKey)
        {
            // The first call creates the account and fills pcCode from the machine fingerprint;
            // later calls keep the code last returned by the server.
            if (CurrentAccount == null)
            {
                CurrentAccount = new AccountModel();
                //如果不为空则加载初始
                if (string.IsNullOrEmpty(CurrentAccount.pcCode) || CurrentAccount.pcCode.Length == 0)
                {
                    CurrentAccount.pcCode = Util.GetMachineUnique();
                }
            }
            CurrentAccount.key = accountKey;
            string sid = CurrentAccount.sessionID;
            string businessKey = "";
            if (!string.IsNullOrEmpty(accountKey) )
            {
                businessKey = DESEncrytion.Encrypt(accountKey);
            }
            // Six fields: user, password, machine code, encrypted key, session ID and client
            // version. With no key and no session, "u" and "p" give u_p_<code>___<version>.
            string dataObj = (string.IsNullOrEmpty(uname) ? "" : uname) + "_" + (string.IsNullOrEmpty(pwd) ? "" : pwd) + "_" + CurrentAccount.pcCode + "_" + businessKey + "_" + sid + "_" + AuthData.CURRENT_VERSION;
            dataObj = DESEncrytion.Encrypt(dataObj); 
            End.HttpHelper.Helper h = new End.HttpHelper.Helper();
            String s = "data=" + dataObj;
            try
            {
                // A missing or blank key selects the login URL; any other key selects the check
                // URL.
                String url = string.IsNullOrEmpty(accountKey) || accountKey.Trim().Length ==0  ? RemoteLoginUrl : RemoteCheckUrl;
                string str = h.GetHtml(url, s, true).Html;
                if (!string.IsNullOrEmpty(str))
                {
                    str = DESEncrytion.Decrypt(str.Replace("\"", ""));
                }
                string[] results = str.Split('_');
                //无效的用户
                if(results.Length < 1)
                {
                    CHECK_STATUS = -1;
                    ERROR_COUNT++;
                    return false;
                }
                // 处理版本验证
                if(results.Length < 5)
                {
                    // A short reply carries only a status; a non-numeric one leaves CHECK_STATUS
                    // as it was, and the error count is not raised.
                    int chkStat = -1;
                    if(int.TryParse(results[0],out chkStat))
                    {
                        CHECK_STATUS = chkStat;
                    }
                    return false;
                }
                CurrentAccount.isOnline = true;
                CHECK_STATUS = Convert.ToInt32(results[0]);
                // Statuses 9 and 3 stop with false after raising the event; status 2 also logs the
                // session out remotely but carries on parsing the fields below.
                if (CHECK_STATUS == 9) //请重新登录
                {
                    CurrentAccount.isOnline = false;
                    AuthEventCenter.OnCheckAccount();
                    return false;
                }
                if(CHECK_STATUS == 2)//有效期过期！
                {
                    CurrentAccount.isOnline = false;
                    Logout(CurrentAccount.sessionID);
                    CurrentAccount.sessionID = "";
                }

                //密码错误！
                if(CHECK_STATUS == 3)
                {
                    CurrentAccount.isOnline = false;
                    CurrentAccount.sessionID = "";
                    AuthEventCenter.OnCheckAccount();
                    return false;
                }
                // Reply layout by index: 1 server date, 2 expiry, 3 registration date, 4 user
                // type, 5 machine code with semicolons removed, 7 registration type, 8 trial flag,
                // 10 session ID, 11 session count.
                CurrentAccount.ServerDate = Convert.ToDateTime(results[1]);
                CurrentAccount.ExpiredDate = Convert.ToDateTime(results[2]);
                CurrentAccount.RegDate = Convert.ToDateTime(results[3]);
                CurrentAccount.UserType = Convert.ToInt32(results[4]);
                CurrentAccount.pcCode = results[5].Replace(";", "");
                CurrentAccount.RegType = Convert.ToInt32(results[7]);
                CurrentAccount.SessionCount = Convert.ToInt32(results[11]);
                CurrentAccount.Username = uname;
                CurrentAccount.Passwd = pwd;
                CurrentAccount.sessionID = results[10];
                // A fully parsed reply resets the failure count; only status 0 returns true, and
                // any other status, such as 1 or 2, records the trial flag and returns false.
                ERROR_COUNT = 0;
                if (CHECK_STATUS == 0 )
                {
                    AuthEventCenter.OnCheckAccount();
                    return true;
                }
                CurrentAccount.IsTry = Convert.ToInt32(results[8]);
                AuthEventCenter.OnCheckAccount();
                
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
                LogManager.GetLogger().Error("辅助登录异常！" + ee.Message);
                // Network, decryption and parse failures all end here; the event is raised only
                // from the sixteenth consecutive failure on, since the count must exceed 15.
                CHECK_STATUS = -1;
                    ERROR_COUNT++;
                if(ERROR_COUNT > 15)
                {
                    AuthEventCenter.OnCheckAccount();
                }
            }
            return false;
        }

        //执行登出
        public static void Logout(String sessionID)
        {
            // Errors are logged and swallowed, so a failed logout is not reported to the caller.
            try
            {
                End.HttpHelper.Helper h = new End.HttpHelper.Helper();
                String s = "sid=" + sessionID;
                h.GetHtml(RemoteLogoutUrl, s, true);
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
                LogManager.GetLogger().Error(sessionID + "辅助登出异常！" + ee.Message);
                
            }

        }
    }
}
