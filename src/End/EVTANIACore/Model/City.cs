using End.EVTANIACore.ResService;
using System;
using System.Collections;
using System.Collections.Generic;
namespace End.EVTANIACore.Model
{
    /// <summary>
    /// Wraps a VoCity created with a back-reference to this City. Init loads its static data, the
    /// Update methods overwrite single cityVo fields, and SetShijian or RemoveShijian attach or
    /// clear an event. GetCityNameByID looks up a name in TB_CITY and falls back to the id as text.
    /// The static string arrays are fixed keys.
    /// </summary>
    public class City
    {
        public City()
        {
            cityVo = new VoCity(this);
        }
        public VoCity cityVo;
        public void Init(int id)
        {
            cityVo.InitStaticData(id);
        }
        private bool isInit;
        public static string ZhaoHuanDmUrl = "SJ_zaoji";
        public static string tuJingDmUrl = "SJ_tujin";
        public static string cheTuiDmUrl = "SJ_tui";
        public static string cannotDmUrl = "mw_stop";
        public static string gongDaDmUrl = "SJ_jianzhao";
        public bool isXueZhan;
        /// <summary>
        /// Country code 6 marks a boss city.
        /// </summary>
        public bool IsBoss { get { return cityVo.country == 6; } }
        public void UpdateStatus(int status)
        {
            cityVo.status = status;
        }
        public void UpdateCountry(int countryID)
        {
            cityVo.country = countryID;
        }
        public void UpdateJunLingStatus(ArrayList status)
        {
            cityVo.junling_status = status;
        }

        public void SetShijian(Vo_minsheng ms)
        {
            cityVo.voMinsheng = ms;
        }
        public void RemoveShijian()
        {
            // A null voMinsheng means the city has no event.
            cityVo.voMinsheng = null;
        }
        public static string GetCityNameByID(int id)
        {
            List<Object> d = ResManager.GetDataByKey(DBRes.TB_CITY, id + "");
            // When the row is null or empty, the id itself is returned, so 999 gives "999".
            if(d!=null&&d.Count>0)
            return d[VoCity.NAME].ToString();
            return id+"";
        }
        public static string[] canJimou = new string[] {
            "80174", 
            "80176", 
            "80175"
            ,"80266"
        }; 
        public static string[] canNotJimou = new string[] { "jm_jq_no", "jm_xj_no", "jm_kc_no", "jm_dh_no" };
        private bool isJimou=true;
        private City effCity;
        /// <summary>
        /// Starts one day before the moment of construction.
        /// </summary>
        public DateTime LastChoose=DateTime.Now.AddDays(-1);
        private City xiangYangCity;
        private int overBmInitX;
        private int overBmInitY;
        private bool xifenOK;
        private bool statusOK;
        private bool guishuOK;
        private int jimouID;
        private int jimouXiaoguo;
        private string iconUrl;
    }
}
