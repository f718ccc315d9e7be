/*
 * Performs a manual licence login against AuthCenter's login URL and writes the result into the
 * shared AuthCenter.CURRENT_USER, returning that object or null.
 */
using System;
using End.HttpHelper;
using End.DataCore.Log;
using End.DataCore.Encryption;
namespace QuaveRen.Auth
{
    public class SysLogin
    {
        private String loginUrl = "";

        public MUser DoLogin(string uname, string pwd)
        {
            try
            {
                // A missing user name or password returns null before any request is made.
                if (string.IsNullOrEmpty(uname) || string.IsNullOrEmpty(pwd))
                {
                    return null;
                }
                //登录类型为手工
                string ff = AuthCenter.CURRENT_USER.Code;

                // Set before sending, then recomputed from the trial flag once the reply is
                // parsed.
                AuthCenter.CURRENT_USER.LoginType = 1;
                // Same six-field layout as AuthCenter.CheckUser but with game account and session
                // left empty, e.g. u_p_<code>___<version>.
                String data = (string.IsNullOrEmpty(uname) ? "" : uname) + "_" + (string.IsNullOrEmpty(pwd) ? "" : pwd) + "_" + ff + "___" + Sys.CURRENT_VERSION;
                data = DESEncrytion.Encrypt(data);
                String s = "data=" + data;

                End.HttpHelper.Helper h = new End.HttpHelper.Helper();
                h.TimeOut = 120000;
                string str = h.GetHtml(AuthCenter.REMOTE_LOGIN_URL, s, true).Html;
                if (!string.IsNullOrEmpty(str))
                {
                    str = DESEncrytion.Decrypt(str.Replace("\"", ""));
                }
                // A one-character reply is a bare status; the shared user is still returned
                // non-null, so callers must check CHECK_STATUS rather than null to detect failure.
                if (str.Length == 1)
                {
                    // 出现错误直接显示
                    AuthCenter.CHECK_STATUS = Convert.ToInt32(str);
                    return AuthCenter.CURRENT_USER;
                }
                string[] results = str.Split('_');
                if (results.Length < 3)
                {
                    AuthCenter.CHECK_STATUS = -1;
                    LogManager.GetLogger().Error("登录辅助异常！服务器错误");
                    return null;

                }
                // Credentials are stored only after the reply passes both format checks.
                AuthCenter.CURRENT_USER.Uname = uname;
                AuthCenter.CURRENT_USER.Pwd = pwd;

                AuthCenter.CHECK_STATUS = Convert.ToInt32(results[0]);
                AuthCenter.CURRENT_USER.ServerDate = Convert.ToDateTime(results[1]);
                AuthCenter.CURRENT_USER.ExpiredDate = Convert.ToDateTime(results[2]);
                AuthCenter.CURRENT_USER.RegDate = Convert.ToDateTime(results[3]);
                AuthCenter.CURRENT_USER.MaxPcCount = Convert.ToInt32(results[4]);
                AuthCenter.CURRENT_USER.Code = results[5].Replace(";", "");
                AuthCenter.CURRENT_USER.RegType = Convert.ToInt32(results[7]);
                AuthCenter.CURRENT_USER.IsTry = Convert.ToInt32(results[8]);
                AuthCenter.CURRENT_USER.LoginType = AuthCenter.CURRENT_USER.IsTry == 1 ? 0 : 1;
                // The session ID is kept only on status 0; fields 9 and 11, read by CheckUser, are
                // ignored here.
                if (results.Length > 10 && AuthCenter.CHECK_STATUS == 0)
                {
                    AuthCenter.CURRENT_USER.Sid = results[10];
                }
                return AuthCenter.CURRENT_USER;

            }
            catch (Exception ee)
            {
                // Any network, decryption or parse error is logged and gives null.
                LogManager.GetLogger().Error("登录辅助异常！" + ee.Message);
                return null;
            }
        }
        private MUser Decryp(string str)
        {
            return null;
        }
    }
}
