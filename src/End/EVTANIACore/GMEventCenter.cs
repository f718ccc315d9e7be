/*
 * 游戏事件中心：登录后初始化，以及建筑、将领、城市、角色的刷新，事件带着是哪个登录。
 */
using System;
using End.EVTANIACore.NetService;

namespace End.EVTANIACore
{
    /// <summary>
    /// Carries which login a game event belongs to, so one handler can serve several accounts.
    /// </summary>
    public class GMEvent : EventArgs
    {
        public LoginData CurrentLoginData;

        public GMEvent(LoginData loginData)
        {
            CurrentLoginData = loginData;
        }
    }

    public static class GMEventCenter
    {
        public static event EventHandler<GMEvent> Init;
        public static event EventHandler<GMEvent> RefreshBuilding;
        public static event EventHandler<GMEvent> RefreshJL;
        public static event EventHandler<GMEvent> RefreshCityList;
        public static event EventHandler<GMEvent> RefreshRole;

        /// <summary>
        /// Shared raise helper: the sender is always null and a fresh GMEvent is built for each
        /// raise. With no subscribers, nothing happens.
        /// </summary>
        private static void Raise(EventHandler<GMEvent> handler, LoginData loginData)
        {
            // Because the delegate arrives as a parameter, the null check and the call see the
            // same subscriber list even if another thread unsubscribes in between.
            if (handler != null)
            {
                handler(null, new GMEvent(loginData));
            }
        }

        /// <summary>
        /// Each OnX method reads its own event field and raises it for the given login.
        /// </summary>
        public static void OnInit(LoginData loginData) { Raise(Init, loginData); }
        public static void OnRefreshBuilding(LoginData loginData) { Raise(RefreshBuilding, loginData); }
        public static void OnRefreshJL(LoginData loginData) { Raise(RefreshJL, loginData); }
        public static void OnRefreshCityList(LoginData loginData) { Raise(RefreshCityList, loginData); }
        public static void OnRefreshRole(LoginData loginData) { Raise(RefreshRole, loginData); }
    }
}
