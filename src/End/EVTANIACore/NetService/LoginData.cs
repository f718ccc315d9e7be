namespace End.EVTANIACore.NetService
{
    /// <summary>
    /// 游戏账号：用户名、密码、游戏服务器地址和端口
    /// </summary>
    public class LoginData
    {
        public string UserName;
        public string Password;
        public string Host;
        public int Port;

        public LoginData(string host, int port, string userName, string password)
        {
            Host = host;
            Port = port;
            UserName = userName;
            Password = password;
        }
    }
}
