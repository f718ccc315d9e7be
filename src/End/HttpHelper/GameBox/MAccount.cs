/*
 * Data holders for a login: MAccount carries the user's input (name, password, image code, AID,
 * AppID, server) plus a returned message, and MResult carries the outcome of DoLogin together with
 * the returned text.
 */
using System;

namespace End.HttpHelper.GameBox
{
    public class MAccount
    {
        private String _userName;
        /// <summary>
        /// 账户
        /// </summary>
        public String UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private String _userPwd;
        /// <summary>
        /// 密码
        /// </summary>
        public String UserPwd
        {
            get { return _userPwd; }
            set { _userPwd = value; }
        }

        private String _message;
        /// <summary>
        /// 返回信息
        /// </summary>
        public String Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Set by the caller before DoLogin when the flow needs an image code.
        /// </summary>
        private String _imgCode;
        /// <summary>
        /// 验证码
        /// </summary>
        public String ImgCode
        {
            get { return _imgCode; }
            set { _imgCode = value; }
        }

        private String _aID;
        /// <summary>
        /// AID
        /// </summary>
        public String AID
        {
            get { return _aID; }
            set { _aID = value; }
        }

        private String _appID;
        /// <summary>
        /// APPID
        /// </summary>
        public String AppID
        {
            get { return _appID; }
            set { _appID = value; }
        }
        /// <summary>
        /// 游戏的登录服务器ID或Name
        /// </summary>
        private String serverID;

        /// <summary>
        /// Plain get and set with no checks; null until assigned.
        /// </summary>
        public String ServerID
        {
            get { return serverID; }
            set { serverID = value; }
        }

        /// <summary>
        /// 验证码图片是否已加载
        /// </summary>
        public Boolean IsValidateImageLoaded { get; set; }
        /// <summary>
        /// 验证码是否已提交
        /// </summary>
        public Boolean IsValidateInputSent { get; set; }
        
    }
    /// <summary>
    /// What DoLogin returns: a success flag plus the raw body of the last response.
    /// </summary>
    public class MResult
    {
        private Boolean _isSuccess;
        /// <summary>
        /// 是否成功
        /// </summary>
        public Boolean IsSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        private String _html;
        /// <summary>
        /// HTML／ JSON
        /// </summary>
        public String Html
        {
            get { return _html; }
            set { _html = value; }
        }
    }
}
