/*
 * Holds the client version string that AccountAuth sends as its last payload field.
 */
using End.HttpHelper;
using End.DataCore.Log;
using End.DataCore.Encryption;
namespace QuaveRen.Auth
{
    public class AuthData
    {
        //身份验证 

        public static string CURRENT_VERSION = "170";   //版本号
    }
}
