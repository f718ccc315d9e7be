/*
 * Static wrappers around an ILogin. CheckImg first clears the account's image-loaded and
 * input-sent flags, so a refresh starts from an unloaded state, then asks the login to load; the
 * other three methods pass straight through to the login.
 */
using End.DataCore;
using End.DataCore.ModelBase;
using System;

namespace End.HttpHelper.GameBox
{
    public class PassPortUtil
    {
        /// <summary>
        /// 刷新或加载验证码
        /// </summary>
        public static Boolean CheckImg(ILogin login)
        {
            login.AccountInfo.IsValidateImageLoaded = false;
            login.AccountInfo.IsValidateInputSent = false;
            return login.CheckImg();
        }

        public static String GetCode(ILogin login)
        {
            return login.GetCode();
        }
        public static System.IO.Stream GetImg(ILogin login)
        {
            return login.GetImg();
        }
        /// <summary>
        /// 登录功能
        /// </summary>
        /// <param name="login"></param>
        /// <returns></returns>
        public static MResult DoLogin(ILogin login)
        {
            return login.DoLogin();
        }
       
    }
}
