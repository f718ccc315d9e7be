/*
 * Holds one city's row from the city table plus live state such as owning country and status. A
 * VoCity is built around a City object. InitStaticData then reads the table row for an id and
 * copies columns into fields by the index constants. belong also seeds country, so countryName has
 * a value before any live update arrives. nearCity ends up as a list of boxed ints parsed from an
 * underscore-separated column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using End.EVTANIACore.ResService;


namespace End.EVTANIACore.Model
{
    public class VoCity
    {
        /// <summary>
        /// Column positions in the row returned for a city id. InitStaticData reads columns by
        /// these numbers, so they must match the table layout. They are public static and not
        /// readonly, so any code can reassign them and change what every later load reads.
        /// </summary>
        public static int NAME = 0;
        public static int TYPE = 1;
        public static int MODEL = 2;
        public static int MAPID = 3;
        public static int BELONG = 4;
        public static int FUNS = 5;
        public static int NEAR_CITY = 6;
        public static int TE_XING = 7;
        public static int DI_XING = 8;
        public static int TE_XING_DISCRIPT = 9;
        public static int XIFEN_LEIXING = 10;
        public static int MIWU_ID = 11;
        public static int MIWU_EFF = 12;
        public static int FEI_XU_MODEL = 13;
        public static int MONSTER_COUNT = 14; //据点战显示的数据
        public static int OCCUPY_PLOT = 15;//据点战显示的数据
        public static int SUOLVE_DISCRIBE = 16;
        public static int MAP_BU_EFF = 17;//城池Buff
        public static int GONG_NENG_DIAN = 18;//功能点
        public static int MIWU_QUEST = 19;//秘物副本，0代表不要副本
        public static int DIXING_ICON = 20;//如果城市地形是桥梁,60011001就代表是现实出官渡桥的icon
        public int id;
        public string name;
        public int type;
        public int model;
        public int mapId;
        public int belong;
        public String funs;
        public ArrayList nearCity;
        public int te_xing;//臣服过了显示弓箭手图标
        public int di_xing;
        public int xifen_leixing;
        public int miwuId;
        public int miwuEff;
        public int fei_xu_model;
        //以上为静态数据， 一下为动态数据

        public int miwu_quest; //如果是0就要关闭任务，只有～1122城池才开启
        public int status; //详见服务器CITY_STATUS_NEUTRAL

        public int country;
        public ArrayList junling_status;

        public Vo_minsheng voMinsheng;


        public City city;

        /// <summary>
        /// Maps country codes 21, 22, 23, 46 and 6 to labels. Any other value, including 0, comes
        /// back as the code in text; for example 5 gives "5".
        /// </summary>
        public string countryName
        {
            get
            {
                if (this.country == 21)
                {
                    return "魏";
                }
                else if (this.country == 22)
                {
                    return "蜀";
                }
                else if (this.country == 23)
                { 
                    return "吴"; 
                }
                else if (this.country ==46)
                {
                    return "蛮";
                }
                else if (this.country == 6)
                {
                    return "BOSS";
                }
                else
                {
                    return this.country + "";
                }


            }
        }

        public VoCity(City ct)
        {
            this.city = ct;
        }


        /// <summary>
        /// Looks up the row keyed by the id as text and indexes it directly. A row shorter than the
        /// highest column read (19) throws.
        /// </summary>
        public void InitStaticData(int id)
        {
            List<Object> cityDBData = ResManager.GetDataByKey(DBRes.TB_CITY, id + "");

            this.id = id;
            this.name = cityDBData[NAME].ToString();
            this.type = Convert.ToInt32(cityDBData[TYPE]);
            this.model = Convert.ToInt32(cityDBData[MODEL]);
            this.mapId = Convert.ToInt32(cityDBData[MAPID]);
            this.belong = Convert.ToInt32(cityDBData[BELONG]);
            // Country starts as the table's owner, so countryName gives a meaningful label before
            // the server reports a different owner.
            this.country = this.belong;
            this.funs = cityDBData[FUNS].ToString();
            this.nearCity = new ArrayList();
            // For example "1001_1002" becomes the strings "1001" and "1002", which the loop then
            // replaces in place with the ints 1001 and 1002. A non-numeric piece makes
            // Convert.ToInt32 throw a FormatException.
            string[] arr = cityDBData[NEAR_CITY].ToString().Split('_');
            nearCity.AddRange(arr);
            for (int i = 0; i < this.nearCity.Count; ++i)
            {
                nearCity[i] = Convert.ToInt32(nearCity[i]);
            }
            this.te_xing = Convert.ToInt32(cityDBData[TE_XING]);
            this.di_xing = Convert.ToInt32(cityDBData[DI_XING]);
            this.xifen_leixing = Convert.ToInt32(cityDBData[XIFEN_LEIXING]);
            this.miwuId = Convert.ToInt32(cityDBData[MIWU_ID]);
            this.miwuEff = Convert.ToInt32(cityDBData[MIWU_EFF]);
            this.fei_xu_model = Convert.ToInt32(cityDBData[FEI_XU_MODEL]);
            this.miwu_quest = Convert.ToInt32(cityDBData[MIWU_QUEST]);
        }

    }
}
