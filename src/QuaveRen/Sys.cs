/*
 * 程序全局状态：当前游戏账号、角色、版本号和AMF是否用gzip。
 */
using End.HttpHelper.GameBox;

namespace QuaveRen
{
    public static class Sys
    {
        /// <summary>
        /// 当前登录的游戏账号
        /// </summary>
        public static MAccount CURRENT_USER = null;
        public static string RoleID = "";
        public static string RoleName = "";
        public static string CURRENT_VERSION = Auth.AuthData.CURRENT_VERSION;
        public static bool USE_GZIP = false;
    }
}
