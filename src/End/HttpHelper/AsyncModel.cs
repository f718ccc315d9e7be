/*
 * Pairs an HttpWebRequest with a callback that receives a PageInfo, both exposed as plain
 * read-write properties.
 */
using System;

namespace End.HttpHelper
{
    public partial class AsyncModel
    {
        private System.Net.HttpWebRequest _request;

        public System.Net.HttpWebRequest Request
        {
            get { return _request; }
            set { _request = value; }
        }
        private Action<PageInfo> doAction;

        public Action<PageInfo> DoAction
        {
            get { return doAction; }
            set { doAction = value; }
        }
    }
}
