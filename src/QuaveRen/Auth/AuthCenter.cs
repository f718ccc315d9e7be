/*
 * Runs a second licence check keyed by the machine code in the shared MUser CURRENT_USER.
 * CheckUser encrypts an underscore-joined payload that includes the game account name, sends the
 * encrypted role name as an extra field, then parses the decrypted reply into CURRENT_USER and
 * CHECK_STATUS. Every call, whatever the outcome, ends by raising CHECK_COMPLATE.
 */
using System;
using End.HttpHelper;
using End.DataCore.Log;
using End.DataCore.Encryption;
using System.Management;
namespace QuaveRen.Auth
{
    public class AuthCenter
    {
        public static MUser CURRENT_USER = new MUser();
        public static string REMOTE_LOGIN_URL = End.DataCore.Util.GetAppSettingValueByKey("AuthServer", "http://203.0.113.20") + "/auth/?actionName=user.dologin";
        /// <summary>
        /// Both URLs are built from the same AuthServer setting and path, so login and check post
        /// to the same address.
        /// </summary>
        public static string REMOTE_CHECK_URL = End.DataCore.Util.GetAppSettingValueByKey("AuthServer", "http://203.0.113.20") + "/auth/?actionName=user.dologin";
        public static int CHECK_STATUS = 0;
        public static int ERROR_COUNT = 0;
        //提供验证完毕事件
        public static event EventHandler CHECK_COMPLATE;
        public static void ON_CHECK_COMPLATE()
        {
            if(CHECK_COMPLATE != null)
            {
                // Raised with null sender and arguments; handlers must read the static fields for
                // the result.
                CHECK_COMPLATE(null, null);
            }
        }

        public bool CheckUser()
        {
            try
            {
                String b = "";
                String c = "";

                // Reading Code computes and caches the machine fingerprint the first time.
                String ff = AuthCenter.CURRENT_USER.Code;

                //如果不为空则加载初始
                if (CURRENT_USER != null)
                {
                    b = CURRENT_USER.Uname;
                    c = CURRENT_USER.Pwd;
                }
                string egameAccount = "";
                if (Sys.CURRENT_USER != null)
                {
                    egameAccount = Sys.CURRENT_USER.UserName;
                }
                // Fields: user, password, machine code, game account, session ID and client
                // version; the game account is empty when no game user is set.
                String data = (string.IsNullOrEmpty(b) ? "" : b) + "_" + (string.IsNullOrEmpty(c) ? "" : c) + "_" + ff + "_" + egameAccount + "_" +
                    AuthCenter.CURRENT_USER.Sid + "_" + Sys.CURRENT_VERSION;
                data = DESEncrytion.Encrypt(data);
                String s = "data=" + data + "&ext=" + DESEncrytion.Encrypt(Sys.RoleName);
                End.HttpHelper.Helper h = new End.HttpHelper.Helper();
                h.TimeOut = 150000;
                string str = h.GetHtml(AuthCenter.REMOTE_CHECK_URL, s, true).Html;
                if (!string.IsNullOrEmpty(str))
                {
                    str = DESEncrytion.Decrypt(str.Replace("\"", ""));
                }
                // A one-character reply is a bare status code; for example "3" sets CHECK_STATUS
                // to 3 and the call fails.
                if (str.Length == 1)
                {
                    // 出现错误直接显示
                    AuthCenter.CHECK_STATUS = Convert.ToInt32(str);
                    ERROR_COUNT++;
                    return false;
                }
                string[] results = str.Split('_');
                if (results.Length < 3)
                {
                    AuthCenter.CHECK_STATUS = -1;
                    ERROR_COUNT++;
                    return false;
                }
                AuthCenter.CHECK_STATUS = Convert.ToInt32(results[0]);
                AuthCenter.CURRENT_USER.ServerDate = Convert.ToDateTime(results[1]);
                AuthCenter.CURRENT_USER.ExpiredDate = Convert.ToDateTime(results[2]);
                AuthCenter.CURRENT_USER.RegDate = Convert.ToDateTime(results[3]);
                AuthCenter.CURRENT_USER.MaxPcCount = Convert.ToInt32(results[4]);
                AuthCenter.CURRENT_USER.Code = results[5].Replace(";", "");
                AuthCenter.CURRENT_USER.RegType = Convert.ToInt32(results[7]);
                AuthCenter.CURRENT_USER.IsTry = Convert.ToInt32(results[8]);
                // An IsTry of 1 gives LoginType 0; any other value gives 1.
                AuthCenter.CURRENT_USER.LoginType = AuthCenter.CURRENT_USER.IsTry == 1 ? 0 : 1;

                // For registration type 0 the account named in field 9 must match the game
                // account, otherwise the status becomes 4.
                if (Sys.CURRENT_USER.UserName != results[9] && CURRENT_USER.RegType == 0) //账号不对
                {
                    CHECK_STATUS = 4;
                }

                // The session ID is only replaced on status 0.
                if (results.Length > 10 && AuthCenter.CHECK_STATUS == 0)
                {
                    AuthCenter.CURRENT_USER.Sid = results[10];
                }
                if (results.Length > 11)
                {
                    AuthCenter.CURRENT_USER.Flag = Convert.ToInt32(results[11]);
                }
                // True means the reply parsed, not that the licence is valid; callers must check
                // CHECK_STATUS.
                AuthCenter.ERROR_COUNT = 0;
                return true;

            }
            catch (Exception ee)
            {
                LogManager.GetLogger().Error("验证用户失败！" + ee.Message);
                ERROR_COUNT++;
            }
            finally
            {
                ON_CHECK_COMPLATE();
            }
            return false;
        }
    }
}
