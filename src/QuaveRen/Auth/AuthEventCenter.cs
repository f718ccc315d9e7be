/*
 * Static event hub: AccountAuth calls OnCheckAccount after checks, which raises CheckAccount with
 * null sender and arguments when handlers exist.
 */
using System;
using End.HttpHelper;
using End.DataCore.Log;
using End.DataCore.Encryption;
namespace QuaveRen.Auth
{
    public class AuthEventCenter 
    {
        public static event EventHandler CheckAccount;

        public static void OnCheckAccount()
        {
            if(CheckAccount !=null)
            {
                CheckAccount(null,null);
            }
        }
    }
}
