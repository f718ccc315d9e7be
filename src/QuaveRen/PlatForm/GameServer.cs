namespace QuaveRen.PlatForm
{
    /// <summary>
    /// 平台上的游戏服务器
    /// </summary>
    public class GameServer
    {
    }
}
