/*
 * The base for one login flow: a subclass implements DoLogin using AccountInfo and its own Helper,
 * so the cookies a login collects stay on that Helper. The virtual image methods default to true,
 * null and null for flows that use no image code.
 */
using System;
using System.IO;

namespace End.HttpHelper.GameBox
{
    public abstract class LoginBase:ILogin
    {
        private MAccount accountInfo = null;
        public MAccount AccountInfo
        {
            get { return accountInfo; }
            set { accountInfo = value; }
        }
        /// <summary>
        /// Each instance starts with its own Helper and therefore its own cookie container, unless
        /// one is assigned.
        /// </summary>
        private Helper helper = new Helper();
        public Helper HttpHelper
        {
            get { return helper; }
            set { helper=value; }
        }
        public virtual Boolean CheckImg() {
            return true;
        }
        public virtual String GetCode() {
            return null;
        }
        public virtual Stream GetImg()
        {
            return null;
        }
        public abstract MResult DoLogin();
    }
}
