/*
 * Web is a loopback HTTP server shared by the test assembly and started the first time Web.URL is
 * read; a single background thread answers requests one at a time by path. TestLogin is a
 * LoginBase that posts the account to that server. NetTests use both to check that Helper shares
 * one cookie store across POST, GET, asynchronous and upload calls, that its Heads override
 * request properties, how it handles 404, the AMF remote call with and without gzip, and that
 * PassPortUtil runs the caller's login.
 */
using End.HttpHelper;
using End.HttpHelper.GameBox;
using FluorineFx.IO;
using QuaveRen;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 测试用的回环 HTTP 服务，整个测试程序集共用一个：
    /// /login 设 cookie sid 并回显请求体，/me 回显 cookie 与查询串，/upload 回显请求体，/heads 回显 UA、Referer 与 Content-Type，
    /// /amf 用 AMF 替代品解码请求并回答（请求带 gzip 时压缩回复），其他路径 404。
    /// </summary>
    public static class Web
    {
        /// <summary>
        /// Reading URL for the first time starts the listener, so every test that builds a request
        /// from URL has a running server.
        /// </summary>
        public static readonly string URL = Start("http://127.0.0.1:18100");

        private static string Start(string url)
        {
            HttpListener l = new HttpListener();
            l.Prefixes.Add(url + "/");
            l.Start();
            // One background thread answers requests one after another forever; being a background
            // thread, it does not hold the process open.
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx = l.GetContext();
                    // Any exception from Answer is dropped, so one bad request cannot end the
                    // loop, and the response is closed whether or not Answer finished.
                    try { Answer(ctx); } catch (Exception) { }
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return url;
        }

        private static void Answer(HttpListenerContext ctx)
        {
            HttpListenerResponse res = ctx.Response;
            byte[] reply;
            switch (ctx.Request.Url.AbsolutePath)
            {
                case "/login":
                    res.AppendHeader("Set-Cookie", "sid=abc; path=/");
                    // Echoes the request body after "ok:", which is how TestLogin and the tests
                    // tell a successful login.
                    reply = Encoding.UTF8.GetBytes("ok:" + new StreamReader(ctx.Request.InputStream).ReadToEnd());
                    break;
                case "/me":
                    // Url.Query includes the leading '?', and it is empty when there is no query,
                    // which gives "sid=abc|" for a bare /me.
                    reply = Encoding.UTF8.GetBytes(ctx.Request.Headers["Cookie"] + "|" + ctx.Request.Url.Query);
                    break;
                case "/heads":
                    reply = Encoding.UTF8.GetBytes(ctx.Request.UserAgent + "|" + ctx.Request.Headers["Referer"] + "|" + ctx.Request.ContentType);
                    break;
                case "/upload":
                    reply = Encoding.UTF8.GetBytes(ctx.Request.ContentType + "\n" + new StreamReader(ctx.Request.InputStream).ReadToEnd());
                    break;
                case "/amf":
                    AMFBody req = new AMFDeserializer(ctx.Request.InputStream).ReadAMFMessage().Bodies[0];
                    AMFMessage msg = new AMFMessage();
                    object[] args = (object[])req.Content;
                    // The reply target is the request's Response plus "/onResult", and the content
                    // is the request target, a colon and the sum of the first two arguments:
                    // Hero.add with 2 and 3.5 gives "Hero.add:5.5". Unboxing with (double)
                    // requires both arguments to arrive as doubles.
                    msg.Bodies.Add(new AMFBody { Target = req.Response + "/onResult", Response = "null", Content = req.Target + ":" + ((double)args[0] + (double)args[1]) });
                    MemoryStream ms = new MemoryStream();
                    bool gzip = (ctx.Request.Headers["Accept-Encoding"] ?? "").Contains("gzip");
                    // The GZipStream leaves ms open, so closing body writes the gzip trailer and
                    // ms can still be read afterwards.
                    Stream body = gzip ? (Stream)new GZipStream(ms, CompressionMode.Compress, true) : ms;
                    new AMFSerializer(body).WriteMessage(msg);
                    body.Close();
                    // The Content-Encoding header is added before anything is written to the
                    // output stream.
                    if (gzip) res.AddHeader("Content-Encoding", "gzip");
                    reply = ms.ToArray();
                    break;
                default:
                    res.StatusCode = 404;
                    reply = new byte[0];
                    break;
            }
            res.OutputStream.Write(reply, 0, reply.Length);
        }
    }

    /// <summary>
    /// 测试自带的平台登录：把账号密码 POST 到 /login
    /// </summary>
    public class TestLogin : LoginBase
    {
        public override MResult DoLogin()
        {
            // The account goes in the form body as u and p; success means the echoed body starts
            // with "ok:".
            PageInfo pi = HttpHelper.GetHtml(Web.URL + "/login", "u=" + AccountInfo.UserName + "&p=" + AccountInfo.UserPwd, true);
            return new MResult { IsSuccess = pi.Html.StartsWith("ok:"), Html = pi.Html };
        }
    }

    public class NetTests
    {
        [Fact]
        public void HelperPostGetAsyncAndUploadShareCookies()
        {
            Helper h = new Helper();
            // The third argument set to true sends the data as a POST body, which the server
            // echoes back.
            PageInfo pi = h.GetHtml(Web.URL + "/login", "u=a", true);
            Assert.Equal(200, pi.HttpCode);
            Assert.Equal("ok:u=a", pi.Html);
            // The server set "sid", and the lookup with "SID" still finds it.
            Assert.Equal("abc", h.GetCookieValueByKey("SID"));
            Assert.Equal("sid=abc;", h.GetCookies());

            // With false, the data is appended to the URL's existing query with '&', so "/me?x=1"
            // plus "y=2" arrives as "?x=1&y=2", and the cookie from /login is sent along.
            Assert.Equal("sid=abc|?x=1&y=2", h.GetHtml(Web.URL + "/me?x=1", "y=2", false).Html);

            PageInfo async = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The callback runs on another thread, so the test waits up to 10 seconds; the cookie
            // is still sent on this path.
            h.BeginGetHtml(Web.URL + "/me", p => { async = p; done.Set(); });
            Assert.True(done.WaitOne(10000));
            Assert.Equal("sid=abc|", async.Html);

            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "内容");
                // The server replies with the content type, a newline and the body, so the text is
                // split at the first newline only.
                string[] back = h.PostFile(Web.URL + "/upload", "a.txt", "", file, "k=v&").Split(new[] { '\n' }, 2);
                // The boundary is the rest of the content type after "boundary=", which is nine
                // characters long.
                string boundary = back[0].Substring(back[0].IndexOf("boundary=") + 9);
                // The form field comes first, then the file part with its own content type, and
                // the body ends with the closing boundary; the trailing '&' in "k=v&" adds no
                // empty part.
                Assert.Equal("--" + boundary + "\r\nContent-Disposition: form-data; name=\"k\"\r\n\r\nv\r\n"
                    + "--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"a.txt\"\r\nContent-Type: octet-stream\r\n\r\n"
                    + "内容\r\n--" + boundary + "--\r\n", back[1]);
            }
            finally
            {
                File.Delete(file);
            }
            h.Dispose();
        }

        [Fact]
        public void HelperUploadKeepsEqualsSignsInAFormValue()
        {
            string file = Path.GetTempFileName();
            try
            {
                // Each pair is split at its first '=' only, so the value "YQ==" keeps both equals
                // signs; the temporary file is empty.
                Assert.Contains("name=\"k\"\r\n\r\nYQ==\r\n", new Helper().PostFile(Web.URL + "/upload", "a.txt", "", file, "k=YQ=="));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void HelperHeadsWinOverTheRequestProperties()
        {
            Helper h = new Helper();
            h.Heads["User-Agent"] = "ua";
            h.Heads["Referer"] = "http://127.0.0.1/r";
            h.Heads["Content-Type"] = "text/plain";
            // /heads echoes User-Agent, Referer and Content-Type, so all three values must come
            // from Heads.
            Assert.Equal("ua|http://127.0.0.1/r|text/plain", h.GetHtml(Web.URL + "/heads", "a=1", true).Html);
        }

        [Fact]
        public void HelperErrorStatusThrowsAndMissingCookieIsEmpty()
        {
            Helper h = new Helper();
            // On the synchronous path a 404 throws a WebException that carries the response.
            WebException we = Assert.Throws<WebException>(() => h.GetHtml(Web.URL + "/none"));
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)we.Response).StatusCode);
            // /none sets no cookie, so the lookup by value gives an empty string and the lookup by
            // cookie gives null.
            Assert.Equal("", h.GetCookieValueByKey("sid"));
            Assert.Null(h.GetCookieByKey("sid"));
        }

        [Fact]
        public void HelperAsyncErrorStatusStillCallsBack()
        {
            PageInfo async = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // On the asynchronous path a 404 does not throw; the callback still runs and gets the
            // status code.
            new Helper().BeginGetHtml(Web.URL + "/none", p => { async = p; done.Set(); });
            Assert.True(done.WaitOne(10000));
            Assert.Equal(404, async.HttpCode);
        }

        [Fact]
        public void AmfRemoteCallWithAndWithoutGzip()
        {
            try
            {
                // Each pass runs the same call once without gzip and once with it, through the
                // static Sys.USE_GZIP switch, which finally resets to false.
                foreach (bool gzip in new[] { false, true })
                {
                    Sys.USE_GZIP = gzip;
                    AMFMessage call = new AMFMessage { Version = 3 };
                    // Response "/1" is what the server turns into the reply target "/1/onResult".
                    call.Bodies.Add(new AMFBody { Target = "Hero.add", Response = "/1", Content = new object[] { 2, 3.5 } });
                    AMFMessage back = new AMFRemote(new Helper()).RemoteCall(call, Web.URL + "/amf");
                    Assert.Equal("/1/onResult", back.Bodies[0].Target);
                    Assert.Equal("Hero.add:5.5", back.Bodies[0].Content);
                }
            }
            finally
            {
                Sys.USE_GZIP = false;
            }
        }

        [Fact]
        public void PassPortUtilRunsTheCallersLogin()
        {
            TestLogin login = new TestLogin();
            login.AccountInfo = new MAccount { UserName = "a", UserPwd = "b", IsValidateImageLoaded = true, IsValidateInputSent = true };
            // CheckImg returns true and clears both validation flags on the account.
            Assert.True(PassPortUtil.CheckImg(login));
            Assert.False(login.AccountInfo.IsValidateImageLoaded);
            Assert.False(login.AccountInfo.IsValidateInputSent);

            MResult r = PassPortUtil.DoLogin(login);
            Assert.True(r.IsSuccess);
            Assert.Equal("ok:u=a&p=b", r.Html);
            // The cookie set by /login is on login.HttpHelper, the same helper TestLogin's own
            // request used.
            Assert.Equal("abc", login.HttpHelper.GetCookieValueByKey("sid"));
        }
    }
}
