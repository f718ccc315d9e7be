/*
 * Applies server messages about the player's character and country to the per-login data center.
 * ProcessData picks a handler by message type. A full hero message builds a new HeroInfo from
 * positional fields, while update messages carry [key, value] pairs that overwrite single fields
 * of the current hero or country. Country self-info replaces the whole CountryInfo, and later
 * country-change messages patch whatever CountryInfo is current. Hero changes raise
 * GMEventCenter.OnRefreshRole so listeners can redraw; the country handlers raise no event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using End.DataCore.Log;
using End.EVTANIACore.NetService;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;

namespace End.EVTANIACore.HeroMgr
{
    public class HeroInfoHandler : BaseMgr, IResponseHandler
    {
        #region IResponseHandler 成员

        /// <summary>
        /// Each branch returns after handling, so exactly one handler runs per message. A type that
        /// matches no branch does nothing.
        /// </summary>
        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            if (type == MessageType.GC_HERO_INFO)
            {
                this.HeroInfo(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_HERO_INFO_UDPATE)
            {
                this.UpdateHeroInfo(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_ACTIVITY_OPEN)
            {
                this.ActivityOpen(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_ZHUANGBEI_INFO)
            {
                this.EquipInfo(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_ZHUANGBEI_SHENSHANG)
            {
                this.EquipInfoShengShang(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_COUNTRY_SELF_INFO)
            {
                this.CountrySelfInfo(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_COUNTRY_NEW_INFO_CHANGE)
            {
                this.CountryNewInfo(loginData, type, data);
            }
        }
        /// <summary>
        /// 更新role数据
        /// </summary>
        /// <param name="loginData"></param>
        /// <param name="type"></param>
        /// <param name="data"></param>
        private void UpdateHeroInfo(LoginData loginData, int type, List<object> data)
        {
            // Records the login on the handler before the loop calls GetDC.
            CurrentLoginData = loginData;
            // data[0] is a list of [key, value] pairs. For example, [[101, "35"], [102, "1200"]]
            // sets level to 35 and exp to 1200. Each value is turned into a string and parsed with
            // Convert.ToInt32, so a non-numeric value throws FormatException and the remaining
            // pairs are not applied.
            ArrayList globPropertyList = (ArrayList)data[0];
            for (int index = 0; index < globPropertyList.Count; index++)
            {
                ArrayList globProperty = (ArrayList)globPropertyList[index];
                int key = Convert.ToInt32(globProperty[0]);
                string value = globProperty[1].ToString();
                // The hero is fetched again for every pair. Keys missing from the switch are
                // skipped silently.
                HeroInfo hi = this.GetDC().CurrentHero;
                switch (key)
                {
                    case 1015:
                        hi.jungong = Convert.ToInt32(value);
                        break;
                    case 101:
                        hi.level = Convert.ToInt32(value);
                        break;
                    case 104:
                        hi.totalFighting = Convert.ToInt32(value);
                        break;
                    case 102:
                        hi.exp = Convert.ToInt32(value);
                        break;
                    case 112:
                        hi.speedMap = Convert.ToInt32(value);
                        break;
                    case 109:
                        hi.wood = Convert.ToInt32(value);
                        break;
                    case 110:
                        hi.food = Convert.ToInt32(value);
                        break;
                    case 111:
                        hi.iron = Convert.ToInt32(value);
                        break;
                    case 107:
                        // The old money is kept so that a change can be logged; an update carrying
                        // the same value logs nothing.
                        long oldValue = hi.money;
                        hi.money = Convert.ToInt32(value);
                        if (oldValue != hi.money)
                        {
                            logger.Warning("money change>>> old:"+oldValue+">>> new:"+hi.money);
                        }
                        break;
                    case 108:
                        hi.silver = Convert.ToInt32(value);
                        break;
                    case 105:
                        hi.vipLevel = Convert.ToInt32(value);
                        break;
                    case 106:
                        hi.vipExp = Convert.ToInt32(value);
                        break;
                    case 116:
                        hi.shengWang = Convert.ToInt32(value);
                        break;
                    case 196:
                        hi.xunbaoka = Convert.ToInt32(value);
                        break;
                    case 1001:
                        hi.meijiu = Convert.ToInt32(value);
                        break;
                    case 1002:
                        hi.shuhua = Convert.ToInt32(value);
                        break;
                    case 1003:
                        hi.baoma = Convert.ToInt32(value);
                        break;
                }
            }
            // Raised once after all pairs are applied, not once per field.
            GMEventCenter.OnRefreshRole(loginData);
        }
        /// <summary>
        ///  国家相关 
        /// </summary>
        /// <param name="loginData"></param>
        /// <param name="type"></param>
        /// <param name="data"></param>
        private void CountryNewInfo(LoginData loginData, int type, List<object> data)
        {
            // Country changes arrive as [key, value] pairs, both parsed as int, and patch the
            // existing MyCountryInfo in place; unknown keys are ignored. Unlike UpdateHeroInfo,
            // this method neither sets CurrentLoginData nor raises a refresh event.
            ArrayList propertyList = (ArrayList)data[0];
            for (int index = 0; index < propertyList.Count; index++)
            {
                ArrayList property = (ArrayList)propertyList[index];
                int pKey = Convert.ToInt32(property[0]);
                int pValue = Convert.ToInt32(property[1]);
                switch(pKey)
                {
                    case 4:
                        this.GetDC().MyCountryInfo.isCanJuanxian = pValue;
                        break;
                    case 7:
                        this.GetDC().MyCountryInfo.zhengzhaoling_counts = pValue;
                        break;
                    case 8:
                        this.GetDC().MyCountryInfo.jiebinling_mianfei = pValue;
                        break;
                    case 9:
                        this.GetDC().MyCountryInfo.gongxu_counts = pValue;
                        break;
                    case 10:
                        this.GetDC().MyCountryInfo.countryMoney = pValue;
                        break;
                    case 11:
                        this.GetDC().MyCountryInfo.isGetFengLu = pValue;
                        break;
                    case 12:
                        this.GetDC().MyCountryInfo.zhengzhaoling_yuanbao_counts = pValue;
                        break;
                    case 13:
                        this.GetDC().MyCountryInfo.jiebinling_yuanbao = pValue;
                        break;
                    case 14:
                        this.GetDC().MyCountryInfo.jiebinling_tuji = pValue;
                        break;
                    case 15:
                        this.GetDC().MyCountryInfo.jiebinling_dantiao = pValue;
                        break;
                    case 16:
                        this.GetDC().MyCountryInfo.jinzuCounts = pValue;
                        break;
                    case 17:
                        this.GetDC().MyCountryInfo.tucheng_counts = pValue;
                        break;
                }
            }
        }
        /// <summary>
        /// 国家可用的国家政务信息
        /// </summary>
        /// <param name="loginData"></param>
        /// <param name="type"></param>
        /// <param name="data"></param>
        private void CountrySelfInfo(LoginData loginData, int type, List<object> data)
        {
            // The fields are positional, data[0] through data[9]. A fresh CountryInfo replaces the
            // old one wholesale, so values set only by CountryNewInfo are not carried over from
            // the previous object. These include isCanJuanxian, countryMoney and jinzuCounts.
            CountryInfo ci = new CountryInfo();
            ci.country_office = Convert.ToInt32(data[0]);
            ci.isGetFengLu = Convert.ToInt32(data[1]);
            ci.zhengzhaoling_counts = Convert.ToInt32(data[2]);
            ci.jiebinling_mianfei = Convert.ToInt32(data[3]);
            ci.jiebinling_yuanbao = Convert.ToInt32(data[4]);
            ci.gongxu_counts = Convert.ToInt32(data[5]);
            ci.zhengzhaoling_yuanbao_counts = Convert.ToInt32(data[6]);
            ci.jiebinling_tuji = Convert.ToInt32(data[7]);
            ci.jiebinling_dantiao = Convert.ToInt32(data[8]);
            ci.tucheng_counts = Convert.ToInt32(data[9]);
            this.GetDC().MyCountryInfo = ci;
        }
        private void EquipInfoShengShang(LoginData loginData, int type, List<object> data)
        {
            ArrayList equipList = (ArrayList)data[0];
            for (int index = 0; index < equipList.Count; index++)
            {
                ArrayList equip = (ArrayList)equipList[index];
            }
        }
        private void EquipInfo(LoginData loginData, int type, List<object> data)
        {
            ArrayList equipList = (ArrayList)data[0];
            for (int index = 0; index < equipList.Count; index++)
            {
                ArrayList equip = (ArrayList)equipList[index];
            }
        }
        private void ActivityOpen(LoginData loginData, int type, List<object> data)
        {
            // Layout: data[0] is the activity id, [1] the begin time, [2] the end time, [3] the
            // status and [4] a string field. Each is parsed through ToString, so a non-numeric id
            // or time throws FormatException.
            long beginTime = Convert.ToInt64(data[1].ToString());
            long endTime = Convert.ToInt64(data[2].ToString());
            int status = Convert.ToInt32(data[3].ToString());
            Dictionary<string, object> activity = new Dictionary<string, object>();
            activity.Add(data[0].ToString(), new ArrayList() {
                QuaveRen.Util.GetTimeStamp(),
                beginTime,
                endTime,
                status,
                data[4].ToString()});
            int id = Convert.ToInt32(data[0].ToString());
            // Looks up the activity's row in the resource table, using its id as a string key. A
            // missing row logs a warning and ends handling.
            List<object> info = ResManager.GetDataByKey("H活动设置表", "" + id);
            if (info == null)
            {
                logger.Warning("H活动 is null:" + id);
                return;
            }
            Console.WriteLine(info[0] + ":" + info[1] + ":" + info[2]);
            int type1 = Convert.ToInt32(info[1]);
        }
        private void HeroInfo(LoginData loginData, int type, List<object> data)
        {
            // Builds a fresh HeroInfo from the positional fields data[0] to data[16] and replaces
            // CurrentHero. Fields set only by UpdateHeroInfo, such as shengWang, xunbaoka or
            // meijiu, are not carried over from the old hero.
            HeroInfo hero = new HeroInfo();
            hero.id = Convert.ToInt64(data[0].ToString());
            hero.level = Convert.ToInt32(data[1].ToString());
            // Exp, resources, money and vipExp are parsed as Int64, while level, country, sex and
            // the other codes use Int32.
            hero.exp = Convert.ToInt64(data[2].ToString());
            hero.country = Convert.ToInt32(data[3].ToString());
            hero.sex = Convert.ToInt32(data[4].ToString());
            hero.name = data[5].ToString();
            hero.speedMap = Convert.ToInt32(data[6].ToString());
            hero.totalFighting = Convert.ToInt32(data[7].ToString());
            hero.wood = Convert.ToInt64(data[8].ToString());
            hero.food = Convert.ToInt64(data[9].ToString());
            hero.iron = Convert.ToInt64(data[10].ToString());
            hero.money = Convert.ToInt64(data[11].ToString());
            hero.silver = Convert.ToInt64(data[12].ToString());
            hero.vipLevel = Convert.ToInt32(data[13].ToString());
            hero.vipExp = Convert.ToInt64(data[14].ToString());
            hero.serverTime = Convert.ToInt64(data[15].ToString());
            hero.jungong = Convert.ToInt32(data[16].ToString());
            // Pairs serverTime with the local stamp taken when it arrived.
            hero.serverTimeGetTime = QuaveRen.Util.GetTimeStamp();
            // Writes through DataCenter.GetCenter(loginData) rather than GetDC, and does not set
            // CurrentLoginData.
            DataCenter.GetCenter(loginData).CurrentHero = hero;
            GMEventCenter.OnRefreshRole(loginData);
        }

        #endregion
    }
}
