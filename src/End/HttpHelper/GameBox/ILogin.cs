using System;
using System.Web;
namespace End.HttpHelper.GameBox
{
    public interface ILogin
    {
        Helper HttpHelper
        {
            get;
            set;
        }

        /// <summary>
        /// 登录账户
        /// </summary>
        MAccount AccountInfo
        {
            get; set;
        }
        /// <summary>
        /// 是否已加载图片
        /// </summary>
        Boolean CheckImg();
        /// <summary>
        /// 获取验证码
        /// </summary>
        /// <returns></returns>
        string GetCode();
        /// <summary>
        /// 取得验证码图片
        /// </summary>
        /// <returns></returns>
        System.IO.Stream GetImg();
        /// <summary>
        /// 执行登录
        /// </summary>
        /// <returns></returns>
        MResult DoLogin();
    }
}
