/*
 * One bag slot: template id, server id, count, and a name that starts empty.
 */
namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 背包格子
    /// </summary>
    public class VoGrid
    {
        public int id;
        public long idServer;
        public int count;
        public string strName = "";
    }
}
