/*
 * 游戏连接：每个账号一条 TCP 连接和一套处理器。发送时立即编码；接收线程逐条解码，
 * 处理登录应答，再把每条消息交给该账号的每个处理器(各拿一份副本)。
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using End.EVTANIACore.BagMgr;
using End.EVTANIACore.HeroMgr;
using End.EVTANIACore.Workers;
using End.EVTANIACore.WorldMgr;
using End.EVTANIACore.WorldMgr.Fight;
using End.HttpHelper.GameBox;
using QuaveRen;

namespace End.EVTANIACore.NetService
{
    public static class RequestManager
    {
        private static Dictionary<LoginData, GameRequest> requests = new Dictionary<LoginData, GameRequest>();

        public static GameRequest GetRequest(LoginData loginData)
        {
            lock (requests)
            {
                GameRequest r;
                return requests.TryGetValue(loginData, out r) ? r : null;
            }
        }

        /// <summary>
        /// 连接游戏服务器并发送登录请求，应答在接收线程中处理
        /// </summary>
        public static GameRequest Login(LoginData loginData)
        {
            Sys.CURRENT_USER = new MAccount { UserName = loginData.UserName };
            GameRequest r = new GameRequest(loginData);
            lock (requests)
            {
                requests[loginData] = r;
            }
            r.Connect();
            return r;
        }

        /// <summary>
        /// 关闭所有账号的连接(程序退出时)
        /// </summary>
        public static void CloseAll()
        {
            List<GameRequest> all;
            lock (requests)
            {
                all = new List<GameRequest>(requests.Values);
            }
            all.ForEach(r => r.Close());
        }
    }

    public class GameRequest : BaseMgr
    {
        /// <summary>
        /// 心跳间隔(毫秒)
        /// </summary>
        public static int HeartBeatInterval = 30000;
        /// <summary>
        /// 登录后等服务器推完数据再开始挂机(毫秒)
        /// </summary>
        public static int WorkerDelay = 2000;

        private TcpClient client;
        private NetworkStream stream;
        private List<IResponseHandler> handlers;
        private Timer heartTimer;
        public List<WorkerBase> Workers = new List<WorkerBase>();
        public bool IsLogin;
        public string LoginError;
        public bool IsClosed;

        public GameRequest(LoginData loginData)
        {
            CurrentLoginData = loginData;
            handlers = new List<IResponseHandler>() {
                new HeroInfoHandler(), new BuildInfoHandler(), new QuestHandler(), new CommonHandler(),
                new JiangLingInfoHandler(), new BagDataHandler(), new WorldMapHandler(), new KuangzhanHandler(),
                new MinShengHandler(), new MojinHandler(), new YewaiBossHandler(), new LoginHandler(), new FightHandler() };
            foreach (BaseMgr h in handlers)
            {
                h.CurrentLoginData = loginData;
            }
        }

        public void Connect()
        {
            client = new TcpClient(CurrentLoginData.Host, CurrentLoginData.Port);
            stream = client.GetStream();
            new Thread(Receive) { IsBackground = true, Name = "recv " + CurrentLoginData.UserName }.Start();
            Send(MessageType.CG_ASK_LOGIN, new List<object>() { CurrentLoginData.UserName, CurrentLoginData.Password });
        }

        public void Send(int type, object data)
        {
            byte[] frame = MessageCodec.Encode(type, data);
            lock (this)
            {
                if (IsClosed) return;
                stream.Write(frame, 0, frame.Length);
            }
        }

        private void Receive()
        {
            try
            {
                byte[] body;
                while ((body = MessageCodec.ReadFrame(stream)) != null)
                {
                    int type;
                    List<object> data = MessageCodec.Decode(body, out type);
                    Dispatch(type, data);
                }
            }
            catch (Exception e)
            {
                if (!IsClosed) logger.Warning("游戏连接异常：" + e.Message);
            }
            Close();
        }

        public void Dispatch(int type, List<object> data)
        {
            if (type == MessageType.GC_ASK_LOGIN)
            {
                OnLogin();
            }
            else if (type == MessageType.GC_LOGIN_ERROR)
            {
                LoginError = data.Count > 0 ? Convert.ToString(data[0]) : "";
                ShowLog("游戏登录失败：" + LoginError);
                Close();
                return;
            }
            foreach (IResponseHandler h in handlers)
            {
                try
                {
                    h.ProcessData(CurrentLoginData, type, new List<object>(data));
                }
                catch (Exception e)
                {
                    logger.Warning("处理消息 " + type + " 出错：" + e);
                }
            }
        }

        /// <summary>
        /// 登录成功：建数据中心、初始化建筑，通知面板，告诉服务器加载完毕，开始心跳
        /// </summary>
        private void OnLogin()
        {
            IsLogin = true;
            DataCenter.CreateCenter(CurrentLoginData);
            BuildMgr bm = new BuildMgr { CurrentLoginData = CurrentLoginData };
            bm.InitBuildData();
            bm.InitBuildListData();
            ShowLog("游戏登录成功");
            GMEventCenter.OnInit(CurrentLoginData);
            HeartBeat hb = new HeartBeat { CurrentLoginData = CurrentLoginData };
            hb.SendLoginOK(CurrentLoginData);
            heartTimer = new Timer(o => hb.SendHeartBeat(CurrentLoginData), null, 0, HeartBeatInterval);
            Workers.Add(new CommonWorker(CurrentLoginData));
            Workers.Add(new BuildWorker(CurrentLoginData));
            Workers.Add(new WorldWorker(CurrentLoginData));
            new Thread(() =>
            {
                Thread.Sleep(WorkerDelay);
                if (!IsClosed) Workers.ForEach(w => w.StartWork());
            }) { IsBackground = true }.Start();
        }

        public void Close()
        {
            lock (this)
            {
                if (IsClosed) return;
                IsClosed = true;
            }
            if (heartTimer != null) heartTimer.Dispose();
            Workers.ForEach(w => w.StopWork());
            client.Close();
        }
    }
}
