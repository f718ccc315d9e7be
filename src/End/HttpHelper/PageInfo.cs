/*
 * Holds what one HTTP call returned: the status code, content headers, final URL, Location header
 * and the decoded body, all filled in by Helper.GetHtml.
 */
using System;

namespace End.HttpHelper
{
    public class PageInfo
    {
        private int _httpCode = 0;
        private long _contentLength = 00;
        private String _contentType = "";
        private String _contentEncoding = "";
        /// <summary>
        /// These three start as null, unlike the empty-string defaults above.
        /// </summary>
        private String _url;
        private String _html;
        private string redirectUrl;

        public int HttpCode { get { return _httpCode; } set { _httpCode = value; } }

        public long ContentLength { get { return _contentLength; } set { _contentLength = value; } }

        public String ContentType { get { return _contentType; } set { _contentType = value; } }

        public String ContentEncoding { get { return _contentEncoding; } set { _contentEncoding = value; } }

        public String Url { get { return _url; } set { _url = value; } }

        public String Html { get { return _html; } set { _html = value; } }

        /// <summary>
        /// The body with every carriage return, newline and tab removed, so single-line regex
        /// patterns can match across the original lines; it throws if Html is null.
        /// </summary>
        public String MyHtml { get { return Html.Replace("\r", "").Replace("\n", "").Replace("\t", ""); } }

        public string RedirectUrl
        {
            get { return redirectUrl; }
            set { redirectUrl = value; }
        }

    }
}
