namespace End.EVTANIACore.Model
{
    /// <summary>
    /// City status codes: small values for map states, six-digit values for the JUNLING states.
    /// </summary>
    public class EnumCityStatus
    {
        public static int PEACE = 1;
        public static int BATTLE = 2;
        public static int FEI_XU = 3;
        public static int BAOZANG = 4;
        public static int JUNLING_JINZHI = 600014;
        public static int JUNLING_DANTIAO = 600015;
        public static int JUNLING_JIEBING = 600016;
        public static int JUNLING_SHADI = 600017;
    }
}
