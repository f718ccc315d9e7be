/*
 * Sends keep-alive and assets-loaded messages for a given login through its request channel;
 * neither method touches the static counters.
 */
using End.EVTANIACore.Model;
using End.EVTANIACore.NetService;
using End.EVTANIACore;

namespace End.EVTANIACore.HeroMgr
{
    public class HeartBeat : BaseMgr
    {
        public static int times = 0;
        public static int last = 0;

        public static int lastSendLogin = 0;
        public static int loginRate;

        /// <summary>
        /// 发送心跳，全局通用
        /// </summary>
        /// <param name="loginData"></param>
        public void SendHeartBeat(LoginData loginData)
        {
            RequestManager.GetRequest(loginData).Send(MessageType.CG_HEARTBEAT, null);

        }

        /// <summary>
        /// Tells the server that loading finished, with no payload.
        /// </summary>
        public void SendLoginOK(LoginData loginData)
        {

            RequestManager.GetRequest(loginData).Send(MessageType.CG_LOAD_ASSETS_OK, null);
        }
    }
}
