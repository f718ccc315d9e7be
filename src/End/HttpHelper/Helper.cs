/*
 * Wraps HttpWebRequest so that a series of GET and POST calls share one CookieContainer, one set
 * of default headers, one proxy and one timeout, keeping the last request and response in fields.
 * Every public call first runs BuildRequest, which makes a fresh request from the current field
 * values. DoGet or DoPost then sends it and stores the response, and GetHtml reads that response
 * into a PageInfo and copies its cookies back into the container. BeginGetHtml and EndGetResponse
 * pass the request and the caller's callback through an AsyncModel. The cookie lookups read the
 * container's non-public fields by reflection so they can list every stored cookie.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Net.Security;
using System.Collections;
using System.Security.Cryptography.X509Certificates;

namespace End.HttpHelper
{
    /// <summary>
    /// One instance holds a single current request and response, so each call replaces what the
    /// previous call left in Request and Response.
    /// </summary>
    public class Helper : IDisposable
    {
        /// <summary>
        /// Every request this instance builds gets this container, so cookies set by one response
        /// are sent on later requests to matching domains.
        /// </summary>
        private CookieContainer _cookieContainer = new CookieContainer();
        private Encoding _httpEncoding = Encoding.UTF8;
        private HttpWebRequest _request = null;
        private HttpWebResponse _response = null;
        /// <summary>
        /// Milliseconds, copied to HttpWebRequest.Timeout in BuildRequest; 30000 is 30 seconds.
        /// </summary>
        private int _timeOut = 30000;
        /// <summary>
        /// Applies only to http URLs; BuildRequest always sets https requests to HTTP/1.0.
        /// </summary>
        private Version _hVersion =HttpVersion.Version11;
        public String ContentType = "application/x-www-form-urlencoded";
        public String Accept = "*/*";
        /// <summary>
        /// Used as it is unless null or empty, in which case BuildRequest puts in its own fallback
        /// string.
        /// </summary>
        public String UserAgent = "Mozilla/5.0 (Windows NT 6.1; rv:7.0.1) Gecko/20100101 Firefox/7.0.1";
        public String Referer = "";
        public bool AllowRedirect = true;
        public bool KeepAlive = true;
        /// <summary>
        /// When true, GetHtml copies the raw Set-Cookie header of each response into
        /// ResponseCookies.
        /// </summary>
        private bool useResponseCookie = false;//是否启用cookie的获取
        private String responseCookies = null;
        #region "公开属性"

        /// <summary>
        /// 一个Cookie在不同HTTP连接中共享的Cookie集合对象
        /// </summary>
        public CookieContainer CookieContainer { get { return _cookieContainer; } set { _cookieContainer = value; } }

        /// <summary>
        /// 获取或设置HTML文本的字符集编码类型
        /// </summary>
        public System.Text.Encoding HttpEncoding { get { return _httpEncoding; } set { _httpEncoding = value; } }

        /// <summary>
        /// 创建HTTP请求对象
        /// </summary>
        public HttpWebRequest Request { get { return _request; } set { _request = value; } }

        /// <summary>
        /// 创建HTTP的响应对象
        /// </summary>
        public HttpWebResponse Response { get { return _response; } set { _response = value; } }

        /// <summary>
        /// HTTP的访问个超时时间
        /// </summary>
        public int TimeOut { get { return _timeOut; } set { _timeOut = value; } }
        /// <summary>
        /// Replaces any earlier proxy; it takes effect from the next BuildRequest, which copies the
        /// proxy onto each new request.
        /// </summary>
        public void SetProxy(string ip, int port)
        {
            _httpProxy = new WebProxy(ip, port);
        }
        /// <summary>
        /// When null, each request gets Proxy = null, and HttpWebRequest then connects directly
        /// without the system default proxy.
        /// </summary>
        private IWebProxy _httpProxy = null;
        public IWebProxy HttpProxy
        {
            get { return _httpProxy; }
            set { _httpProxy = value; }
        }
        public Version HVersion { get { return _hVersion; } set { _hVersion = value; } }
        /// <summary>
        /// 是否获取Response的Cookie
        /// </summary>
        public bool UseResponseCookies { get { return useResponseCookie; } set { useResponseCookie = value; } }

        /// <summary>
        /// Response的Cookie数据；启用UseResponseCookies为true时起作用
        /// </summary>
        public String ResponseCookies { get { return responseCookies; } set { responseCookies = value; } }

        /// <summary>
        /// The Heads getter creates this lazily, so reading Heads returns an empty table rather
        /// than null.
        /// </summary>
        private Hashtable _heads = null;
        /// <summary>
        /// BuildRequest applies these entries to every request, turning each key and value into a
        /// string with ToString.
        /// </summary>
        public Hashtable Heads { get { if (_heads == null) { _heads = new Hashtable(); } return _heads; } set { _heads = value; } }
        #endregion
        /// <summary>
        /// 创建HTTP请求对象
        /// </summary>
        /// <param name="url">提交的地址</param>
        public virtual void BuildRequest(String url)
        {
            // For https URLs, this installs this instance's certificate callback through
            // ServicePointManager, adds TLS to the allowed protocols and sets the request to
            // HTTP/1.0; other URLs use HVersion.
            if (url.StartsWith("https://"))
            {
                // ServicePointManager settings are static, so this callback then applies to every
                // HTTPS request in the process, not only to this instance's requests.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ServerCertificateValidationCallback);
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls;
                _request = (HttpWebRequest)WebRequest.Create(url);
                _request.ProtocolVersion = HttpVersion.Version10;
            }
            else
            {
                _request = (HttpWebRequest)WebRequest.Create(url);
                _request.ProtocolVersion = this.HVersion;
            }

            // Giving each new request the shared container is what makes cookies persist from call
            // to call.
            _request.CookieContainer = _cookieContainer;
            _request.Referer = Referer;           
            _request.Timeout = TimeOut;
            _request.Accept = Accept;
            _request.ContentType = this.ContentType;
            _request.AllowAutoRedirect = this.AllowRedirect;
            _request.KeepAlive = KeepAlive;
            _request.UserAgent =String.IsNullOrEmpty(this.UserAgent)? "Mozilla/5.0 (Windows NT 6.1; rv:20.0) Gecko/20100101 Firefox/20.0" :this.UserAgent;
            _request.Proxy = _httpProxy;
            _request.ServicePoint.Expect100Continue = false;//默认情况下，通过POST传输较大数据时会出现应用程序异常：远程服务器返回错误: (417) 预期失败。默认情况下，HttpWebRequest 类（该类处理 WebRequest 类的 HTTP 实现，用于构造到 Internet 资源的请求）遵守 HTTP 1.1 规范。某些配置很奇怪的服务器可能不遵守该规范。.NET Framework 提供了一种配置解决方案，以便 .NET Framework 应用程序可以发送仍然满足 HTTP 1.1 规范的请求，同时使应用程序可以与不遵守规范的服务器进行交互。
            // The Heads getter replaces null with an empty table, so in practice Count decides
            // whether the loop runs.
            if (Heads != null && Heads.Count > 0)
            {
                foreach (DictionaryEntry de in Heads)
                {
                    // A header that already exists on the request is overwritten and a new one is
                    // added, so a Heads entry wins over a value set earlier; the four headers set
                    // above through properties go through the same properties, because the
                    // collection refuses them.
                    String key = de.Key.ToString().ToLower();
                    if (key == "user-agent") _request.UserAgent = de.Value.ToString();
                    else if (key == "referer") _request.Referer = de.Value.ToString();
                    else if (key == "content-type") _request.ContentType = de.Value.ToString();
                    else if (key == "accept") _request.Accept = de.Value.ToString();
                    else if (_request.Headers[de.Key.ToString()] != null)
                    {
                        _request.Headers[de.Key.ToString()] = de.Value.ToString();
                    }
                    else { _request.Headers.Add(de.Key.ToString(), de.Value.ToString()); }


                }
            }


        }

        /// <summary>
        /// 验证服务器证书回调
        /// </summary>
        public bool ServerCertificateValidationCallback(Object obj, X509Certificate cer, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors error)
        {
            // Accepts a certificate only when no SSL policy errors were reported, so the outcome
            // is the same as the default validation.
            return error == SslPolicyErrors.None;
        }

        /// <summary>
        /// 根据相传入的字符集(HttpEncoding)和提交方式，提交并获取HTML源代码
        /// </summary>
        /// <param name="url">提交的地址</param>         
        public virtual PageInfo GetHtml(String url)
        {
            // A GET with no query data.
            return GetHtml(url, "", false);
        }
        /// <summary>
        /// 根据相传入的字符集(HttpEncoding)和提交方式，提交并获取HTML源代码
        /// </summary>
        /// <param name="url">提交的地址</param>
        /// <param name="data">提交的数据</param>
        /// <param name="isPost">提交的方式(true=Post/Flase=Get)</param>
        public virtual PageInfo GetHtml(String url, String data, bool isPost)
        {
            PageInfo pi = new PageInfo();
            try
            {

                // GetStream builds and sends the request and leaves the response in _response,
                // which the lines below read.
                Stream myResponseStream = GetStream(url, data, isPost);
                pi.HttpCode = (int)_response.StatusCode;
                pi.ContentLength = _response.ContentLength;
                pi.ContentType = _response.ContentType;
                pi.Url = _response.ResponseUri.AbsoluteUri;
                pi.ContentEncoding = _response.ContentEncoding;
                // When AllowRedirect is true, HttpWebRequest follows redirects itself, so this
                // usually holds a value only when AllowRedirect is false and the server answers
                // with a 3xx.
                pi.RedirectUrl = _response.Headers["Location"];
                if (useResponseCookie)
                {
                    this.ResponseCookies = _response.Headers["Set-Cookie"];
                }

                // Uses HttpEncoding when it is not null; only when it is null does the encoding
                // named by the response's CharacterSet apply.
                StreamReader myStreamReader = new StreamReader(myResponseStream, this.HttpEncoding == null ? Encoding.GetEncoding(_response.CharacterSet) == null ? HttpEncoding : Encoding.GetEncoding(_response.CharacterSet) : HttpEncoding);
                pi.Html = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                myResponseStream.Close();
                // With KeepAlive true, the response stays open in _response until the next call
                // replaces it or Dispose closes it.
                if (!KeepAlive)
                {
                    _response.Close();
                }
                // Adds every response cookie to the shared container so later requests send it.
                foreach (Cookie ck in Response.Cookies)
                {
                    CookieContainer.Add(ck);
                }


            }
            catch (WebException we)
            {
                // For HTTP error statuses the WebException carries the response, so its status
                // code is read here; pi is then dropped because the exception is rethrown to the
                // caller.
                HttpWebResponse hp = we.Response as HttpWebResponse;
                if (hp != null)
                    pi.HttpCode = (int)hp.StatusCode;
                pi.Html = we.Message;
                throw;
            }
            return pi;
        }

        /// <summary>
        /// Builds the request, sends it as GET or POST, and returns the body stream of the response
        /// now held in _response; the caller must close that stream.
        /// </summary>
        public Stream GetStream(String url, String data, bool isPost)
        {
            this.BuildRequest(url);           
            if (isPost)
            {
                // DoPost writes to the request built just above, so BuildRequest has to come
                // first.
                DoPost(url, data);
            }
            else
            {
                DoGet(url, data);
            }
            return _response.GetResponseStream();
        }
        /// <summary>
        /// POST数据、文件流等
        /// </summary>
        public virtual string PostFile(string url, string filename, string fileField, string filePath, string postdata)
        {
            // Builds a multipart/form-data POST made of the ordinary fields from postdata plus one
            // file part, and returns the response body as text.
            this.BuildRequest(url);
            _request.Method = "POST";
            //分隔符    
            string boundary = "----------";
            // The boundary is ten dashes plus the current tick count in hex; for example, ticks
            // 255 would give "----------ff".
            long dateTimes = DateTime.Now.Ticks;
            boundary = boundary + dateTimes.ToString("x");
            _request.ContentType = "multipart/form-data; boundary=" + boundary;

            //组织要发送的数据    
            if (filename == "")
                filename = new FileInfo(filePath).Name;
            // Empty arguments fall back to the file's own name and to the field name "file".
            if (fileField == "")
                fileField = "file";
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            MemoryStream ms = new MemoryStream();
            // bs is sized to the whole file; each read is appended to ms, which is what gets sent
            // as the file part.
            byte[] bs = new byte[fs.Length];
            int l = 0;
            do
            {
                l = fs.Read(bs, 0, bs.Length);
                if (l > 0) ms.Write(bs, 0, l);
            } while (l > 0);
            fs.Close();

            string strRequestdata = string.Empty;
            string keysData = "";
            // postdata takes key=value pairs joined by '&', and each pair becomes its own
            // form-data part; for example, "a=1&b=2" gives parts a=1 and b=2, and empty segments
            // such as a trailing '&' are skipped.
            string[] datas = postdata.Split('&');
            foreach (String post in datas)
            {
                if (post == "") continue;
                // Each pair must contain '='; otherwise nameValue has only one element and reading
                // index 1 throws IndexOutOfRangeException. Only the first '=' splits, so a value
                // may itself contain '='.
                String[] nameValue = post.Split(new char[] { '=' }, 2);
                StringBuilder dataBuilder = new StringBuilder();
                dataBuilder.Append("--");
                dataBuilder.Append(boundary + "\r\n");
                dataBuilder.Append("Content-Disposition: form-data; name=\"" + nameValue[0] + "\"" + "\r\n");
                dataBuilder.Append("\r\n");
                dataBuilder.Append(nameValue[1] + "\r\n");
                keysData += dataBuilder.ToString();

            }

            // All text parts are encoded as UTF-8 whatever HttpEncoding is, and the response below
            // is also read as UTF-8.
            Encoding encoding = Encoding.UTF8;
            String fileFormdataTemplate = "--";
            fileFormdataTemplate = fileFormdataTemplate + boundary + "\r\n";
            fileFormdataTemplate = fileFormdataTemplate + "Content-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + filename + "\"" + "\r\n";
            fileFormdataTemplate += "Content-Type: octet-stream\r\n\r\n";

            byte[] formdataBytes = encoding.GetBytes(fileFormdataTemplate);
            byte[] formBytes = encoding.GetBytes(keysData);
            byte[] fileBytes = ms.ToArray();
            // The closing delimiter: a CRLF ends the file bytes, then comes the boundary with a
            // trailing "--".
            byte[] boundaryBytes = encoding.GetBytes("\r\n--" + boundary + "--\r\n");

            // Content-Length must equal the exact sum of the four arrays written below.
            _request.ContentLength = formdataBytes.Length + formBytes.Length + fileBytes.Length + boundaryBytes.Length;

            Stream requeststream = _request.GetRequestStream();
            // Order on the wire: the ordinary fields first, then the file part header, the file
            // bytes and the closing boundary.
            requeststream.Write(formBytes, 0, formBytes.Length);
            requeststream.Write(formdataBytes, 0, formdataBytes.Length);
            requeststream.Write(fileBytes, 0, fileBytes.Length);
            requeststream.Write(boundaryBytes, 0, boundaryBytes.Length);
            requeststream.Close();
            // This response is kept in a local variable, so _response and Response still refer to
            // the previous call.
            HttpWebResponse res = (HttpWebResponse)_request.GetResponse();
            Stream backStream = res.GetResponseStream();
            StreamReader srReader = new StreamReader(backStream, encoding);
            string backString = srReader.ReadToEnd();
            srReader.Close();
            backStream.Close();
            if (!KeepAlive)
                res.Close();
            return backString;
        }

        /// <summary>
        /// 以字符串形式输出Cookies
        /// </summary>
        public string GetCookies()
        {
            string cookiestr = "";

            System.Net.CookieContainer cc = this.CookieContainer;

            // CookieContainer has no public way to list all its cookies, so this reads its private
            // m_domainTable field by reflection; each value in that table holds a private m_list
            // SortedList of CookieCollections, one per path.
            System.Collections.Hashtable table = (System.Collections.Hashtable)cc.GetType().InvokeMember("m_domainTable",

            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField |

            System.Reflection.BindingFlags.Instance, null, cc, new object[] { });

            foreach (object pathList in table.Values)
            {
                System.Collections.SortedList lstCookieCol = (System.Collections.SortedList)pathList.GetType().InvokeMember(

                "m_list", System.Reflection.BindingFlags.NonPublic |

                System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance,

                null, pathList, new object[] { });

                foreach (CookieCollection colCookies in lstCookieCol.Values)

                    foreach (System.Net.Cookie c in colCookies)
                    {
                        // The output is name=value pairs each followed by ';', for example
                        // "a=1;b=2;", with no domain or path; cookies with the same name from
                        // different domains appear more than once.
                        cookiestr += string.Format("{0}={1};", c.Name, c.Value);
                    }
            }
            return cookiestr;
        }

        /// <summary>
        /// 根据Cookie的名称获取对应的值
        /// </summary>
        public string GetCookieValueByKey(string key)
        {

            System.Net.CookieContainer cc = this.CookieContainer;

            System.Collections.Hashtable table = (System.Collections.Hashtable)cc.GetType().InvokeMember("m_domainTable",

            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField |

            System.Reflection.BindingFlags.Instance, null, cc, new object[] { });

            foreach (object pathList in table.Values)
            {
                System.Collections.SortedList lstCookieCol = (System.Collections.SortedList)pathList.GetType().InvokeMember(

                "m_list", System.Reflection.BindingFlags.NonPublic |

                System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance,

                null, pathList, new object[] { });

                foreach (CookieCollection colCookies in lstCookieCol.Values)

                    foreach (Cookie c in colCookies)
                    {
                        // The name match ignores case, and the first match in hashtable order is
                        // returned, so when several domains have the same name, which one comes
                        // back is not fixed.
                        if (c.Name.ToUpper() == key.ToUpper())
                            return c.Value;
                    }
            }
            // Returns an empty string, not null, when no cookie matches.
            return "";
        }
        /// <summary>
        /// 根据Cookie的名称获取对应的cookie
        /// </summary>
        public Cookie GetCookieByKey(string key)
        {

            System.Net.CookieContainer cc = this.CookieContainer;

            System.Collections.Hashtable table = (System.Collections.Hashtable)cc.GetType().InvokeMember("m_domainTable",

            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField |

            System.Reflection.BindingFlags.Instance, null, cc, new object[] { });

            foreach (object pathList in table.Values)
            {
                System.Collections.SortedList lstCookieCol = (System.Collections.SortedList)pathList.GetType().InvokeMember(

                "m_list", System.Reflection.BindingFlags.NonPublic |

                System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance,

                null, pathList, new object[] { });

                foreach (CookieCollection colCookies in lstCookieCol.Values)

                    foreach (Cookie c in colCookies)
                    {
                        if (c.Name.ToUpper() == key.ToUpper())
                            return c;
                    }
            }
            // Returns null when no cookie matches, unlike GetCookieValueByKey.
            return null;
        }

        protected void DoGet(String url, String data)
        {
            if (url.IndexOf("?") > 0)
            {
                url = url + "&" + data;
            }
            else
            {
                url = url + "?" + data;
            }
            // GetStream built the request from the URL without data, so a new request with the
            // full URL is built only when there is data; with empty data the earlier request is
            // sent unchanged.
            if (!String.IsNullOrEmpty(data))
            {
                this.BuildRequest(url);
            }
            _response = (HttpWebResponse)_request.GetResponse();
        }

        protected void DoPost(String url, String data)
        {
            // The body is encoded with HttpEncoding, or with Encoding.Default when HttpEncoding is
            // null.
            byte[] bytesToPost = this.HttpEncoding == null ? Encoding.Default.GetBytes(data) : this.HttpEncoding.GetBytes(data);
            _request.Method = "POST";
            Stream newStream = _request.GetRequestStream();//创建Stream对象
            newStream.Write(bytesToPost, 0, bytesToPost.Length);
            newStream.Close();
            // The response stays in _response for GetHtml to read.
            _response = (HttpWebResponse)_request.GetResponse();//获取响应

        }
        /// <summary>
        /// 异步Get访问
        /// </summary>
        public void BeginGetHtml(string url, Action<PageInfo> myAction)
        {
            // Passes null as data; the GET path never uses it.
            BeginGetHtml(url, null, false, myAction);
        }
        /// <summary>
        /// 异步访问
        /// </summary>
        public void BeginGetHtml(string url, string data, bool isPost, Action<PageInfo> myAction)
        {
            this.BuildRequest(url);

            // The AsyncModel carries the request and callback to EndGetResponse, which runs later
            // on another thread when _request may already point at a newer request.
            AsyncModel am = new AsyncModel();
            am.Request = _request;
            am.DoAction = myAction;

            if (isPost)
            {

                // The POST body is written synchronously here; only the wait for the response is
                // asynchronous.
                byte[] bytesToPost = this.HttpEncoding == null ? Encoding.Default.GetBytes(data) : HttpEncoding.GetBytes(data);
                _request.Method = "POST";
                Stream newStream = _request.GetRequestStream();//创建Stream对象
                newStream.Write(bytesToPost, 0, bytesToPost.Length);
                newStream.Close();

            }
            _request.BeginGetResponse(new AsyncCallback(EndGetResponse), am);
        }

        /// <summary>
        /// Runs as the AsyncCallback. A network failure or an error status comes out as a
        /// WebException from EndGetResponse; the callback then gets a PageInfo holding the status
        /// code (0 when there was no response) and the message, as GetHtml fills in before it
        /// rethrows.
        /// </summary>
        public void EndGetResponse(IAsyncResult result)
        {
            AsyncModel am = (AsyncModel)result.AsyncState;
            HttpWebRequest request = am.Request;
            // This local variable hides the _response field, so async calls never change Response,
            // and Dispose does not close this response.
            HttpWebResponse _response;
            try
            {
                _response = (HttpWebResponse)request.EndGetResponse(result);
            }
            catch (WebException we)
            {
                // Nothing may escape this thread-pool callback, so the failure goes to the caller's
                // callback instead.
                PageInfo err = new PageInfo();
                HttpWebResponse hp = we.Response as HttpWebResponse;
                if (hp != null)
                    err.HttpCode = (int)hp.StatusCode;
                err.Html = we.Message;
                am.DoAction(err);
                return;
            }
            Stream myResponseStream = _response.GetResponseStream();
            StreamReader myStreamReader = new StreamReader(myResponseStream, this.HttpEncoding == null ? Encoding.GetEncoding(_response.CharacterSet) == null ? HttpEncoding : Encoding.GetEncoding(_response.CharacterSet) : HttpEncoding);
            // Only HttpCode and Html are filled in here, unlike the synchronous GetHtml.
            PageInfo pi = new PageInfo();
            pi.HttpCode = (int)_response.StatusCode;
            pi.Html = myStreamReader.ReadToEnd();
            myStreamReader.Close();
            myResponseStream.Close();
            if (!KeepAlive)
            {
                _response.Close();
            }
            // The caller's callback runs on the thread that completed the request.
            am.DoAction(pi);
        }


        #region IDisposable 成员

        /// <summary>
        /// Closes only the last synchronous response; the cookie container and the other settings
        /// stay usable.
        /// </summary>
        public void Dispose()
        {
            if (this.Response != null)
            {
                this.Response.Close();
            }

        }

        #endregion
    }
}
