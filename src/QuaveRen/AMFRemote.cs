/*
 * Sends one AMF message to a remote service over HTTP POST and returns the AMF reply. The shared
 * Helper builds the request. This class then sets the AMF headers, serializes the message into the
 * request body, and reads and deserializes the response, decompressing it when Sys.USE_GZIP is
 * set. Any failure propagates to the caller, after the response and its streams are closed.
 */
using System;
using FluorineFx.IO;
using System.Net;
using FluorineFx;
using End.HttpHelper;
using End;
namespace QuaveRen
{
    public class AMFRemote
    {
        /// <summary>
        /// Supplies the HttpWebRequest through its Request property once BuildRequest(url) has run.
        /// </summary>
        private Helper _helper;

        public Helper Helper
        {
            get { return _helper; }
            set { _helper = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="helper">http助手</param>
        public AMFRemote(Helper helper)
        {
            _helper = helper;
        }

        /// <summary>
        /// RemoteCall
        /// </summary>
        /// <param name="parms">参数</param>
        /// <param name="url">url</param>
        /// <returns></returns>
        public AMFMessage RemoteCall(AMFMessage parms, string url)
        {
            AMFMessage message = null;
            HttpWebResponse response = null;
            AMFDeserializer deserializer = null;
            try
            {
                // The content type is set before BuildRequest builds the request for url.
                Helper.ContentType = "application/x-amf";
                Helper.BuildRequest(url);

                // Timeout is in milliseconds, so this allows 200 seconds.
                Helper.Request.Timeout = 200000;
                Helper.Request.Method = "POST";
                Helper.Request.KeepAlive = true;
                Helper.Request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/33.0.1750.154 Safari/537.36";
                Helper.Request.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
                // The same flag decides both this Accept-Encoding header and the gzip decoding of
                // the reply below, so the two stay in step.
                if (Sys.USE_GZIP)
                {
                    Helper.Request.Headers.Add("Accept-Encoding", "gzip, deflate");
                }

                // The message is written into the request stream, and the stream is closed to
                // finish the body before GetResponse sends the request.
                AMFSerializer serializer = new AMFSerializer(Helper.Request.GetRequestStream());
                serializer.WriteMessage(parms);
                Helper.Request.GetRequestStream().Close();

                response = (HttpWebResponse)Helper.Request.GetResponse();

                System.IO.Stream resStream = response.GetResponseStream();
                if (Sys.USE_GZIP)
                {
                    // leaveOpen set to true keeps resStream open after decoding, so it is closed
                    // explicitly below.
                    System.IO.Compression.GZipStream gzi = new System.IO.Compression.GZipStream(
                        resStream, System.IO.Compression.CompressionMode.Decompress, true);
                    deserializer = new AMFDeserializer(gzi);
                }
                else
                {
                    deserializer = new AMFDeserializer(resStream);
                }
                message = deserializer.ReadAMFMessage();

                resStream.Close();
                response.Close();

                serializer.Close();
                Helper.Request.Abort();
                if (deserializer != null)
                {
                    deserializer.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // A failed read skips the Close calls above. Closing the deserializer closes the
                // gzip stream it reads, and closing the response closes the response stream.
                if (deserializer != null)
                {
                    deserializer.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            return message;
        }
    }
}
