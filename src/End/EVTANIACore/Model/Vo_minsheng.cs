/*
 * Describes a resource-production entry. MSBase carries the shared type and timer fields.
 * Vo_minsheng's constructor fills the rest from one row of the resource table keyed by id,
 * including a price list split on underscores. The icon column also selects type2 by mapping five
 * specific codes to attribute kinds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using End.EVTANIACore.ResService;

namespace End.EVTANIACore.Model
{
    public class  MSBase {
	    public int type;
	    public int leftTime;
	    public int leftTimeFresh;
	    public MSBase() {
	    }

    }

    public class Vo_minsheng:MSBase 
    {
        //-----------static------
        public int id;
        public Int64 serverId;
        public string nameStr;
        public string iconStr;
        public ArrayList priceArr;
        public int allPrice;
        //-----------dynamic----------
        public int totalTime;
        public int cityId;//民生资源产地
        public int num;
        public int type2;




        /// <summary>
        /// Reads columns 0, 2, 3, 6, 7 and 9 by position. Column 3 serves both as the icon text
        /// and, parsed as an int, as the code that chooses type2.
        /// </summary>
        public Vo_minsheng(Int32 id)
        {
            List<Object> minshengDBData = ResManager.GetDataByKey(DBRes.TB_MINGSHENG, id+"");
            this.id = id;
            this.type = Convert.ToInt32(minshengDBData[0]);
            this.iconStr = minshengDBData[3].ToString();                       
            this.priceArr=GMUtil.SplicObj(minshengDBData[6].ToString(),"_");
            this.allPrice = Convert.ToInt32(minshengDBData[7]);
            this.nameStr = minshengDBData[9].ToString();

            totalTime = Convert.ToInt32(minshengDBData[2]);

            // Only the five listed codes set type2; any other number leaves it at 0. A non-numeric
            // column 3 makes Convert.ToInt32 throw before the switch runs.
            switch (Convert.ToInt32(minshengDBData[3]))
            { 
                case 400019:
                    type2 = Enum_Attribute.DIAN_QUAN;
                    break;
                case 400002:
                    type2 = Enum_Attribute.SILVER;
                    break;
                case 400013:
                    type2 = Enum_Attribute.WOOD;
                    break;
                case 400014:
                    type2 = Enum_Attribute.FOOD;
                    break;
               case 400015:
                    type2 = Enum_Attribute.IRON;
                    break;
            } 
        }

        /// <summary>
        /// Starts a year before construction, so it reads as far older than any recent timestamp it
        /// is compared with.
        /// </summary>
        public DateTime lastMinsheng = DateTime.Now.AddYears(-1);


    }
}
