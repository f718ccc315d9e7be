/*
 * Name helpers that turn numeric game ids into display text; city and country names come from the
 * City and HeroInfo types.
 */
namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 常用名称
    /// </summary>
    public static class ConstData
    {
        public static string GetCityName(int cityId)
        {
            return City.GetCityNameByID(cityId);
        }

        public static string GetTitle(int id, string kind)
        {
            // Concatenates kind and id; for example (12, "道具") gives "道具12".
            return kind + id;
        }

        public static string GetCountryName(int country)
        {
            // Builds a throwaway HeroInfo only to read its countryName for the given country.
            return new HeroInfo { country = country }.countryName;
        }

        public static string GetCityStatus(int status)
        {
            switch (status)
            {
                case 1: return "和平";
                case 2: return "战斗";
                case 3: return "废墟";
                case 4: return "宝藏";
            }
            // Unknown statuses fall back to the number itself; for example 7 gives "7".
            return status.ToString();
        }
    }
}
