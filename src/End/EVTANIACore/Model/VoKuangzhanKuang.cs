/*
 * One mine inside a mine area. Only value is set by the constructor; the other fields stay at
 * their defaults until assigned.
 */
namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 矿区中的一个矿
    /// </summary>
    public class VoKuangzhanKuang
    {
        public int id;
        public int x;
        public int y;
        public int value;
        public long idServerQu;
        public string ownerName;
        public long ownerId;
        public int country;
        public int timeZhangling;
        public bool isFighting;

        public VoKuangzhanKuang(int value)
        {
            this.value = value;
        }
    }
}
