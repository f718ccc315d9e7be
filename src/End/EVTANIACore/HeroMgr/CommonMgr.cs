/*
 * Sends requests for recurring account rewards: merit chests, daily sign-in, war red packets,
 * activity rewards and a donation. Each method decides from counters that CommonHandler stores in
 * the DataCenter whether a request is worth sending. Several methods send an open request, sleep,
 * then read state, so they rely on the reply having been processed before the sleep ends.
 */
using System;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;
using End.EVTANIACore.NetService;

namespace End.EVTANIACore.HeroMgr
{
    public class CommonMgr:BaseMgr
    {
        /// <summary>
        /// Starts a day back so the first RichangLingqu call is not held by the ten-minute limit.
        /// </summary>
        private DateTime lastRichangRefresh = DateTime.Now.AddDays(-1);
        public CommonMgr( LoginData lg)
        {
            this.CurrentLoginData = lg;
        }

        public void GetGongxun()
        {
            if (GetDC().CurrentGongxun.shengYu_num <= 0) return;
            GetRequest().Send(MessageType.CG_GONGXUN_GET, 2);
        }

        public void QiandaoOpen()
        {
            GetRequest().Send(MessageType.CG_QIANDAO_OPEN, null);
        }
        /// <summary>
        /// Skips while the countdown from the last sign-in info has not run out. For example, if
        /// state was refreshed at 10:00 with 300 seconds left, calls before 10:05 return. Otherwise
        /// it refreshes sign-in state, waits 800 ms for the reply, and stops once five sign-ins are
        /// recorded for today.
        /// </summary>
        public void Qiandao()
        {
            if (GetDC().QianDaoRefreshTime.AddSeconds(GetDC().QianDaoTimes) > DateTime.Now)
            {
                return;
            }
            // When the stored refresh falls on a different day of the month, an extra open request
            // goes out before the normal one.
            if (GetDC().QianDaoRefreshTime.Day != DateTime.Now.Day)
            {
                QiandaoOpen();
            }
            QiandaoOpen();
            Sleep(800);
            if (GetDC().TodayQDCount >= 5) return;
            GetRequest().Send(MessageType.CG_QIANDAO_QIANDAO, null);
        }

        public void GuozhangQiang()
        {
            if (GetDC().GuoZhangHongbaoCount <= 0) return;
            GetRequest().Send(MessageType.CG_GUOZHANHONGBAO_QIANG, null);
        }

        public void RichangOpen()
        { 
            GetRequest().Send(MessageType.CG_RICHANG_OPEN_UI, null);
        }
        /// <summary>
        /// Runs at most once every ten minutes. After opening the activity panel and waiting for
        /// its reply, getjf is one past the number of rewards already claimed, and getjfcount is
        /// the highest tier the points reach, one tier per 20 points up to 5. For example, 2
        /// claimed and 65 points give getjf 3 and getjfcount 3, so only tier 3 is requested. Below
        /// 20 points getjfcount keeps getjf's value, so one request still goes out.
        /// </summary>
        public void RichangLingqu()
        {
            if ((DateTime.Now - lastRichangRefresh).TotalMinutes < 10)
                return;
            lastRichangRefresh = DateTime.Now;
            RichangOpen();
            Sleep(1100);
            int getjf = 1;
            if (GetDC().RichangAwardData != null)
            {
                getjf = GetDC().RichangAwardData.Count+1;
            }
            int getjfcount = getjf;
            int hasjf = GetDC().richangJF;

            if (hasjf >= 20 && hasjf < 40)
            {
                getjfcount = 1;
            }
            if (hasjf >= 40 && hasjf < 60)
            {
                getjfcount = 2;
            }

            if (hasjf >= 60 && hasjf < 80)
            {
                getjfcount = 3;
            }
            if (hasjf >= 80 && hasjf < 100)
            {
                getjfcount = 4;
            }
            if (hasjf >= 100)
            {
                getjfcount = 5;
            }
            // Claims are spaced 600 ms apart.
            for (; getjf <= getjfcount; getjf++)
            {
                GetRequest().Send(MessageType.CG_RICHANG_GET_AWARD, getjf);
                Sleep(600);
            }
            
        }

        public void Juanxian()
        {
            GetRequest().Send(MessageType.CG_COUNTRY_JUANXIAN, 2);
        }
    }
}
