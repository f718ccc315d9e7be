/*
 * Building type codes compared against BuildInfo.buildType. Types 6 to 9 are troop buildings with
 * a single-number output column.
 */
namespace End.EVTANIACore.Model
{
    public class EnumBuildType
    {
        public static int ZHU_CHENG = 1;
        public static int JU_MING = 2;
        public static int MU_CHANG = 3;
        public static int KUANG_CHANG = 4;
        public static int NONG_TIAN = 5;
        public static int BU_BING = 6;
        public static int QI_BING = 7;
        public static int QIANG_BING = 8;
        public static int DUN_BING = 9;
        public static int JI_TIAN = 10;
    }
}
