/*
 * Bag item whose name is built from its template id; for example 7 gives "道具7".
 */
namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 道具
    /// </summary>
    public class VoDaoju : VoGrid
    {
        public VoDaoju(int templateId)
        {
            id = templateId;
            strName = ConstData.GetTitle(templateId, "道具");
        }
    }
}
