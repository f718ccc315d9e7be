using System;

namespace QuaveRen
{
    public class Util
    {
        /// <summary>
        /// 当前时间戳(毫秒)
        /// </summary>
        public static long GetTimeStamp()
        {
            return (DateTime.UtcNow.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond;
        }

        public static string GetCurrentDirectory()
        {
            return End.DataCore.Util.GetCurrentDirectory();
        }
    }
}
