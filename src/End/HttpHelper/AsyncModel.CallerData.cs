/*
 * The state object passed through BeginGetResponse: Helper.BeginGetHtml sets Request and DoAction,
 * and EndGetResponse reads them back, while the other members carry timing and caller data that
 * Helper never touches.
 */
using System;
using System.Net;
using End.HttpHelper.Net;

namespace End.HttpHelper
{
    public partial class AsyncModel
    {
        public MyRawData rawData;

        public string Url { get; set; }
        public DateTime CreateTime { get; set; }//创建请求时间

        public DateTime ReceiveTime { get; set; }//接收到Response的时间

        public int awaitTime { get; set; }//后续等待时间 

        public DateTime ReceiveEndTime { get; set; }//接收结束时间

        public DateTime SaveOverTime { get; set; }//处理完结果的时间

        /// <summary>
        /// 自定义ject数据
        /// </summary>
        public object MyObject { get; set; }
        public string OtherParams { get; set; }

        internal SocketData socketData;
    }
}
