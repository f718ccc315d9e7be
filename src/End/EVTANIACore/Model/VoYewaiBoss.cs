/*
 * Field boss record: country, type, id, city, remaining time.
 */
namespace End.EVTANIACore.Model
{
    public class VoYewaiBoss : MSBase
    {
        public int country;
        public int type;
        public int id;
        public int cityId;
        public int leftTime;
    }
}
