/*
 * Equipment item; a VoGrid whose id comes from its constructor argument.
 */
namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 装备类
    /// </summary>
    public class VoZhuangbei : VoGrid
    {
        public VoZhuangbei(int i)
        {
            id = i;
        }

    }
}
