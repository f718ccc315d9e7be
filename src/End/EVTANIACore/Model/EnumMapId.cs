/*
 * Fixed seven-digit map id codes for world, special and instance maps.
 */
namespace End.EVTANIACore.Model
{
    public class EnumMapId
    {
        public static int WORLD_MAP = 1000001;
        public static int GUO_WANG_ZDZ = 1002001;
        public static int YI_TONG_TIAN_XIA = 1003001;
        public static int NEW_HAND_MAP = 1000401;
        public static int KUAFU_ZHENGBA = 1000002;
        public static int QIANREN_FUBEN = 1002002;
    }
}
