/*
 * 替代品：验证服务器的本机替代服务（不是真服务器）。
 * 在回环地址上监听 HTTP，用 DESEncrytion 解密收到的 data，总是拒绝：
 * 回复 Enc("3_0_0_0_0")（密码错误），客户端按 '_' 分隔解析。
 * 用法：mono LicenceServer.exe [端口，默认 9999]
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using End.DataCore.Encryption;

namespace LicenceServer
{
    public class LicenceServer
    {
        public const string REFUSE = "3_0_0_0_0";
        private HttpListener listener = new HttpListener();

        /// <summary>
        /// 最后一次收到并解密的 data
        /// </summary>
        public string LastData;

        public LicenceServer(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                foreach (string part in body.Split('&'))
                {
                    if (part.StartsWith("data="))
                    {
                        LastData = DESEncrytion.Decrypt(part.Substring(5));
                        string[] f = LastData.Split('_');
                        Console.WriteLine("{0} {1} 账号={2}，拒绝", DateTime.Now, ctx.Request.Url.Query, f[0]);
                    }
                }
                byte[] reply = Encoding.UTF8.GetBytes(DESEncrytion.Encrypt(REFUSE));
                ctx.Response.ContentType = "text/plain; charset=utf-8";
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        }

        public void Stop()
        {
            listener.Close();
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9999;
            new LicenceServer(port);
            Console.WriteLine("验证服务器替代服务：127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
