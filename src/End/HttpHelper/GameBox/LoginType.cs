/*
 * Enumerates three login types: Qzone, Pengyou and P3366.
 */
namespace End.HttpHelper.GameBox
{
    public enum LoginType
    {
        Qzone,
        Pengyou,
        P3366
    }

}
