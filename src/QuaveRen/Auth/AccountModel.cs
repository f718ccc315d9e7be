/*
 * Plain field bag for the licence account that AccountAuth.CheckAccount fills from the server
 * reply and reads back for the next request's credentials, machine code, key and session ID.
 */
using System;
using End.HttpHelper;
using End.DataCore.Log;
using End.DataCore.Encryption;
namespace QuaveRen.Auth
{
    public class AccountModel
    {
        public string Username;
        public string Passwd;
        public string pcCode;
        public int RegType;
        public int UserType;
        public DateTime RegDate;
        public DateTime ExpiredDate;
        public DateTime ServerDate;
        public int SessionCount;
        public string sessionID;
        public string key = "";
        public bool isOnline = false;
        public int status = 0;
        public int IsTry = 0;
    }
}
