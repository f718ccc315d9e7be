/*
 * Holds the licence user shared through AuthCenter.CURRENT_USER: credentials, dates and flags
 * filled from the server reply by CheckUser and SysLogin. Most members are plain field-backed
 * properties; Code alone does work, computing the machine fingerprint on demand.
 */
using System;
using System.Collections.Generic;

namespace QuaveRen.Auth
{
    public class MUser
    {
        //用户名
        private String uname;
        //用户密码
        private String pwd;
        //用户类型
        private int userType;
        //最大验证机器数
        private int maxPcCount = 1;
        //验证机器吗
        private List<MPC> pcs;
        //有效期开始时间
        private DateTime serverDate;
        //有效期结束时间
        private DateTime expiredDate;
        //登录类型
        private int loginType = 0;
        //机器码
        private string code;
        public String Uname
        {
            get { return uname; }
            set { uname = value; }
        }

        public String Pwd
        {
            get { return pwd; }
            set { pwd = value; }
        }
        public int UserType
        {
            get { return userType; }
            set { userType = value; }
        }
        /// <summary>
        /// Null until assigned; nothing here creates the list.
        /// </summary>
        public List<MPC> Pcs
        {
            get { return pcs; }
            set { pcs = value; }
        }
        public DateTime ServerDate
        {
            get { return serverDate; }
            set { serverDate = value; }
        }
        public DateTime ExpiredDate
        {
            get { return expiredDate; }
            set { expiredDate = value; }
        }
        public int MaxPcCount
        {
            get { return maxPcCount; }
            set { maxPcCount = value; }
        }
        //机器码 
        public string Code
        {
            // Computes the fingerprint on first read and caches it; setting null or an empty
            // string makes the next read compute it again, while a server-supplied value replaces
            // it.
            get
            {
                if(string.IsNullOrEmpty(code))
                {
                    code = Util.GetMachineUnique();
                }
                return code;
            }
            set { code = value; }
        }

        //账号有效期
        private DateTime _regDate;
        public DateTime RegDate
        {
            get { return _regDate; }
            set { _regDate = value; }
        }

        public int LoginType
        {
            get { return loginType; }
            set { loginType = value; }
        }

        //用户类型
        public int _regType = 0;
        /// <summary>
        /// Backed by a public field as well, so writes through _regType bypass this property.
        /// </summary>
        public int RegType
        {
            get { return _regType; }
            set { _regType = value; }
        }

        /// <summary>
        /// 试玩账号  0 试玩账号  1 正式账号 
        /// </summary>
        private int _isTry = 1;

        /// <summary>
        /// Defaults to 1; the server overwrites it from reply field 8, and AuthCenter maps 1 to
        /// LoginType 0.
        /// </summary>
        public int IsTry
        {
            get { return _isTry; }
            set { _isTry = value; }
        }
        /// <summary>
        /// 自动登录ID
        /// </summary>
        private string _sid;

        /// <summary>
        /// Replaced only when the server reply reports status 0 with more than ten fields, and sent
        /// back as the session field on the next check.
        /// </summary>
        public string Sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        /// <summary>
        /// 全局标识
        /// </summary>
        private int _flag;

        public int Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        private string _activeType;

        public string ActiveType
        {
            get { return _activeType; }
            set { _activeType = value; }
        }
    }
}
