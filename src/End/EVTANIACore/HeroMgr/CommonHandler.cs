/*
 * Stores the server's replies about recurring rewards in the login's DataCenter, where CommonMgr
 * reads them to decide what to request next. ProcessData dispatches on message type to one handler
 * per message, and types it does not list are ignored. Each handler reads positional fields from
 * data and either updates counters (merit, sign-in, red packets, activity points and claimed
 * tiers) or only logs.
 */
using System;
using System.Collections.Generic;
using End.EVTANIACore.NetService;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;
using System.Collections;

namespace End.EVTANIACore.HeroMgr
{
    public class CommonHandler:BaseMgr, IResponseHandler
    {
        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            if (type == MessageType.GC_GONGXUN_INFO)
            {
                ProcessGongxunInfo(loginData, type, data);
            }
            else if (type == MessageType.GC_GONGXUN_ADD)//通知
            {
                ProcessGongxunAddInfo(loginData, type, data);
            }
            else if (type == MessageType.GC_GONGXUN_GET)//通知
            {
                ProcessGongxunGet(loginData, type, data);
            }
            else if (type == MessageType.GC_QIANDAO_OPEN)//通知
            {
                ProcessQiandaoOpen(loginData, type, data);
            }
            else if (type == MessageType.GC_QIANDAO_ICON)//通知
            {
                ProcessQiandaoicon(loginData, type, data);
            }
            else if (type == MessageType.GC_GUOZHANHONGBAO_SHOWICON)//通知
            {
                ProcessGuozhangicon(loginData, type, data);
            }
            else if (type == MessageType.GC_GUOZHANHONGBAO_QIANG)//通知
            {
                ProcessGuozhangQiang(loginData, type, data);
            }
            else if (type == MessageType.GC_RICHANG_INFO)
            {
                ProcessRichang(loginData, type, data);
            }
            else if (type == MessageType.GC_RICHANG_OPEN_UI)
            {
                ProcessRichangOpen(loginData, type, data);
            }
            else if (type == MessageType.GC_RICHANG_GET_AWARD)
            {
                ProcessRichangGet(loginData, type, data);
            }
            else if (type == MessageType.GC_QIANDAO_QIANDAO)
            {
                ProcessQiandao(loginData, type, data);
            }

        }

        /// <summary>
        /// A flag of 1 adds one to today's sign-ins; any other value leaves the count unchanged.
        /// This keeps Qiandao's limit of five tied to confirmed sign-ins.
        /// </summary>
        public void ProcessQiandao(LoginData loginData, int type, List<object> data)
        {
            int f = Convert.ToInt32(data[0]);
            if (f == 1)
            {
                ShowLog("签到成功！");
                GetDC().TodayQDCount += 1;
            }
            

        }
        /// <summary>
        /// Appends the claimed tier id so the next claim pass starts after it. RichangAwardData
        /// must already have been set by an open-panel reply, or Add on null throws.
        /// </summary>
        public void ProcessRichangGet(LoginData loginData, int type, List<object> data)
        {
            int id = Convert.ToInt32(data[0]);
            GetDC().RichangAwardData.Add(id);
            ShowLog("领取日常活跃度奖励成功！");
        }
        /// <summary>
        /// data[0] is the activity points and data[2] the list of tiers already claimed. Replacing
        /// the list here resets what RichangLingqu counts as claimed.
        /// </summary>
        public void ProcessRichangOpen(LoginData loginData, int type, List<object> data)
        {
            int jifen = Convert.ToInt32(data[0]);
            ArrayList arr = (ArrayList)data[2];
            GetDC().richangJF = jifen;
            GetDC().RichangAwardData = arr;
        }
        public void ProcessRichang(LoginData loginData, int type, List<object> data)
        {
            int leftnum = Convert.ToInt32(data[0]);
            int canget = Convert.ToInt32(data[1]);
            logger.Info("日常 leftnum:" + leftnum + " canget:" + canget);
        }

        /// <summary>
        /// Zeroes the packet count after a claim, so GuozhangQiang sends nothing more until a new
        /// icon message raises it.
        /// </summary>
        public void ProcessGuozhangQiang(LoginData loginData, int type, List<object> data)
        {
            ShowLog("领取国战红包成功！元宝 +" + Convert.ToInt32(data[0]));
            GetDC().GuoZhangHongbaoCount = 0;
        }

        public void ProcessGuozhangicon(LoginData loginData, int type, List<object> data)
        {
            int f = Convert.ToInt32(data[0]);
            GetDC().GuoZhangHongbaoCount = f;
        }

        /// <summary>
        /// Stores data[0] as a countdown in seconds measured from now. Qiandao adds it to the
        /// refresh time to decide when to try again.
        /// </summary>
        public void ProcessQiandaoicon(LoginData loginData, int type, List<object> data)
        {
            int f = Convert.ToInt32(data[0]);


            GetDC().QianDaoRefreshTime = DateTime.Now;

            GetDC().QianDaoTimes = f;

        }

        /// <summary>
        /// data[1] is the number of sign-ins done and data[2] the countdown in seconds. The list
        /// needs at least seven elements, because data[6] is read.
        /// </summary>
        public void ProcessQiandaoOpen(LoginData loginData, int type, List<object> data)
        {
            int f = Convert.ToInt32(data[1]);//已经签到了多少次

            int can = Convert.ToInt32(data[3]);//今日还可以签到的次数
            int rtime = Convert.ToInt32(data[2]);

            //返回倒计时秒数
            GetDC().QianDaoRefreshTime = DateTime.Now;

            GetDC().QianDaoTimes = rtime;

            ArrayList arr = data[4] is ArrayList ? (ArrayList)data[4] : new ArrayList();
           
            int b = Convert.ToInt32(data[6]);

            GetDC().TodayQDCount = f;
            
        }

        /// <summary>
        /// Copies six positional fields into CurrentGongxun. shengYu_num is the count GetGongxun
        /// checks before it sends a request.
        /// </summary>
        public void ProcessGongxunInfo(LoginData loginData, int type, List<object> data)
        {
            
            
            GetDC().CurrentGongxun.value = Convert.ToInt32(data[0]);
            GetDC().CurrentGongxun.shengYu_num = Convert.ToInt32(data[1]);
            GetDC().CurrentGongxun.addBaoXiang = (ArrayList)data[2];
            GetDC().CurrentGongxun.zhanchengNum = Convert.ToInt32(data[3]);
            GetDC().CurrentGongxun.shadiNum = Convert.ToInt32(data[4]);
            GetDC().CurrentGongxun.zhugongNum = Convert.ToInt32(data[5]);
        
        }
        
        /// <summary>
        /// Only a status of 1 in data[0] updates the remaining count and the chest list. data[2] is
        /// cast before the check, so it must be a list or null in every reply.
        /// </summary>
        public void ProcessGongxunAddInfo(LoginData loginData, int type, List<object> data)
        {
            ArrayList arr = (ArrayList)data[2];
            if (Convert.ToInt32(data[0]) == 1)
            {
                GetDC().CurrentGongxun.shengYu_num = Convert.ToInt32(data[1]);
                GetDC().CurrentGongxun.addBaoXiang = arr;
            }            
        }//GC_GONGXUN_ADD

        /// <summary>
        /// Any status other than 1 returns without logging.
        /// </summary>
        public void ProcessGongxunGet(LoginData loginData, int type, List<object> data)
        {
            if (Convert.ToInt32(data[0]) != 1) return;
            ShowLog("领取功勋宝箱成功！");
            ArrayList reslutarr = (ArrayList)data[1];
        }//GC_GONGXUN_GET
    }
}
