namespace End.GCLDCore.GameAuth
{
    public enum AccountStatus
    {
        NoLogin =0,//未登录
        Login =1,//已登录
        StartWorker =2, //已开启挂机
        StopWorker =3,//已停止挂机
        NeedLogin =4, //连接关闭需要
        AuthLogout =10 //辅助登录关闭
    }
}
