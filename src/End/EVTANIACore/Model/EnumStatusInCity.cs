/*
 * Status codes stored as mutable static ints: WAIT is 2 and IDLE is 4.
 */
namespace End.EVTANIACore.Model
{
    public class EnumStatusInCity
    {
        /// <summary>
        /// 在城中等待(可突进、单挑)
        /// </summary>
        public static int WAIT = 2;
        public static int IDLE = 4;
    }
}
