/*
 * 替代品：游戏服务器的本机替代服务（不是真服务器，也不是它的重写）。
 * 在 127.0.0.1 上监听，每个连接一个线程，收发 MessageCodec 的帧；账号状态从世界文件读入，
 * 每个请求按该账号的状态作答并改动状态。不认识的请求打印到控制台后忽略。
 * 用法：mono GameServer.exe [端口，默认 9001] [世界文件，默认程序旁的 world.txt]
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class GameServer
    {
        private TcpListener listener;
        private List<TcpClient> clients = new List<TcpClient>();

        /// <summary>
        /// 用户名 -> 账号状态
        /// </summary>
        public Dictionary<string, Account> Accounts;

        /// <summary>
        /// 监听端口；给 0 时 Start 后为系统分配的端口
        /// </summary>
        public int Port;

        public GameServer(int port, string worldFile)
        {
            Port = port;
            Accounts = WorldFile.Load(worldFile);
        }

        public Account GetAccount(string user)
        {
            Account a;
            return Accounts.TryGetValue(user, out a) ? a : null;
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "GameServer" }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients)
            {
                foreach (TcpClient c in clients) c.Close();
                clients.Clear();
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient c = listener.AcceptTcpClient();
                    lock (clients) clients.Add(c);
                    Session s = new Session(this, c);
                    new Thread(s.Run) { IsBackground = true, Name = "GameSession" }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? Convert.ToInt32(args[0]) : 9001;
            string world = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "world.txt");
            GameServer server = new GameServer(port, world);
            server.Start();
            Console.WriteLine("游戏服务器替代服务：127.0.0.1:" + server.Port + "  账号 " + server.Accounts.Count + " 个，Ctrl+C 退出");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
