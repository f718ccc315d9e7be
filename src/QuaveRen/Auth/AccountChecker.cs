/*
 * Instance wrappers over AccountAuth's static session, for revalidating and logging out the
 * current account.
 */
using QuaveRen.Auth;
using QuaveRen.PlatForm;
using End.DataCore;
using End.DataCore.Log;
using End.GCLDCore.GameAuth;
using End.HttpHelper.GameBox;
using System;
using System.Security.Cryptography;

namespace QuaveRen.Auth
{
    public class AccountChecker
    {
        public bool DoCheck()
        {
            try
            {
                // An account whose session ID was cleared, as after Login or a wrong-password
                // reply, fails without contacting the server; with no account at all the next call
                // throws and the catch returns false.
                if (AccountAuth.CurrentAccount!=null &&  string.IsNullOrEmpty(AccountAuth.CurrentAccount.sessionID))
                {
                    return false;
                }
                return AccountAuth.CheckAccount(AccountAuth.CurrentAccount.Username, AccountAuth.CurrentAccount.Passwd, AccountAuth.CurrentAccount.key);
            }
            catch(Exception ee)
            {
                Console.WriteLine("Docheck exception "+ee.Message);

            }
            return false;
        }

        public void LogOutAll()
        {
            try
            {
                // Any exception, including a missing account, is only written to the console.
                AccountAuth.Logout(AccountAuth.CurrentAccount.sessionID);
            }
            catch(Exception ee)
            {
                Console.WriteLine("dologout exception "+ee.Message);
            }
        }
    }
}
