/*
 * 各处理器和管理器的基类：当前登录、数据中心、请求通道、日志和延时。
 */
using System.Threading;
using End.DataCore.Log;
using End.EVTANIACore.NetService;

namespace End.EVTANIACore
{
    public class BaseMgr : QuaveRen.BaseMgr
    {
        /// <summary>
        /// Every lookup below is keyed by this value, so it must be set before GetDC or GetRequest
        /// are called.
        /// </summary>
        public LoginData CurrentLoginData { get; set; }

        protected ILog logger { get { return GetLogger(); } }

        public DataCenter GetDC()
        {
            // Returns null when CurrentLoginData is null or when no center has been created for it
            // yet.
            return DataCenter.GetCenter(CurrentLoginData);
        }

        public GameRequest GetRequest()
        {
            return RequestManager.GetRequest(CurrentLoginData);
        }

        public void Sleep(int ms)
        {
            // Blocks the calling thread for the given number of milliseconds.
            Thread.Sleep(ms);
        }

        public void ShowLog(string msg)
        {
            // Messages are prefixed with the account's user name and a full-width colon, or left
            // bare when no login is set.
            QuaveRen.EventCenter.ONSHOWLOG((CurrentLoginData == null ? "" : CurrentLoginData.UserName + "：") + msg);
        }
    }
}
