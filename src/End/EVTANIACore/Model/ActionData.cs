using End.EVTANIACore.NetService;

namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 将领到达目的地后回调的参数，Data 为 MapGeneral
    /// </summary>
    public class ActionData
    {
        public LoginData CurrentLoginData;
        public object Data;
    }
}
